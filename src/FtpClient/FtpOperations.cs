/*
 * Downloads, uploads, lists and renames files on one FTP server through FtpWebRequest. Each method
 * reads the server address, user and password from the static ConfiguracaoGlobal fields at call
 * time, so ConfiguracaoGlobal.LerConfiguracao should have filled them first. No method keeps state
 * between calls. Every remote URI is the configured address, a slash and the given path.
 * RunFtpCommand and UploadFile send a file to the same target; the first turns any exception into
 * a returned message, and the second lets exceptions reach the caller.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace FtpClient
{
    internal class FtpOperations
    {
		
        /// <summary>
        /// Copies the remote file straight to disk in 2048-byte chunks, so memory use does not grow
        /// with file size. FileMode.Create overwrites any existing file at destinationFilename.
        /// </summary>
        public void DownloadFile(String sourceFilename, String destinationFilename)
        {
            string enderecoFTP = FtpUpdate.Controller.ConfiguracaoGlobal.EnderecoFTP;
            string usuarioFTP = FtpUpdate.Controller.ConfiguracaoGlobal.UsuarioFTP;
            string senhaFTP = FtpUpdate.Controller.ConfiguracaoGlobal.SenhaFTP;


            // The name is appended after a slash: an address X and a name a.zip give X/a.zip.
            FtpWebRequest ftpRequest = (FtpWebRequest)WebRequest.Create(enderecoFTP + "/" + sourceFilename);
            ftpRequest.Method = WebRequestMethods.Ftp.DownloadFile;
            ftpRequest.Credentials = new NetworkCredential(usuarioFTP, senhaFTP);
            ftpRequest.UsePassive = true;
            // Binary mode transfers the bytes unchanged, with no line-ending conversion.
            ftpRequest.UseBinary = true;
            // KeepAlive leaves the control connection open so later requests to the same server
            // can reuse it.
            ftpRequest.KeepAlive = true;
            byte[] buffer = new byte[2048];
            using (FtpWebResponse response = (FtpWebResponse)ftpRequest.GetResponse())
            using (Stream ftpStream = response.GetResponseStream())
            using (FileStream file = new FileStream(destinationFilename, FileMode.Create))
            {
                int readCount = ftpStream.Read(buffer, 0, buffer.Length);
                // Read returns 0 only at end of stream. Writing readCount bytes, not
                // buffer.Length, keeps a short final chunk from adding stale bytes.
                while (readCount > 0)
                {
                    file.Write(buffer, 0, readCount);
                    readCount = ftpStream.Read(buffer, 0, buffer.Length);
                }

                file.Close();
                ftpStream.Close();
                response.Close();
            }
        }

        /// <summary>
        /// Sends localFile into the remote directory remoteFile under its own file name. Returns an
        /// empty string on success, or "Erro ao enviar arquivo: " followed by the exception message
        /// on any failure, such as an unreadable local file or a server rejection.
        /// </summary>
        public String RunFtpCommand(string remoteFile, string localFile)
        {
            string enderecoFTP = FtpUpdate.Controller.ConfiguracaoGlobal.EnderecoFTP;
            string usuarioFTP = FtpUpdate.Controller.ConfiguracaoGlobal.UsuarioFTP;
            string senhaFTP = FtpUpdate.Controller.ConfiguracaoGlobal.SenhaFTP;

            // Path.GetFileName drops the local folders: remoteFile "upd" and localFile
            // C:\tmp\a.zip target X/upd/a.zip.
            FtpWebRequest ftpRequest = (FtpWebRequest)WebRequest.Create(enderecoFTP + "/" + remoteFile + "/" + Path.GetFileName(localFile));
            ftpRequest.Method = WebRequestMethods.Ftp.UploadFile;
            ftpRequest.Credentials = new NetworkCredential(usuarioFTP, senhaFTP);
            ftpRequest.UsePassive = true;
            ftpRequest.UseBinary = true;
            ftpRequest.KeepAlive = false;

            try
            {
                // The whole file is loaded into memory before the request stream is opened.
                byte[] fileContent = File.ReadAllBytes(localFile);
                using (Stream writer = ftpRequest.GetRequestStream())
                {
                    writer.Write(fileContent, 0, fileContent.Length);
                }

                // For an FTP upload, GetResponse is where the server's final reply arrives, so
                // server-side failures surface here and land in the catch below.
                WebResponse response = ftpRequest.GetResponse();
                response.Close();
                return "";
            }
            catch (Exception ex)
            {
                return "Erro ao enviar arquivo: " + ex.Message;
            }
        }

        /// <summary>
        /// Returns the names from the server's short listing, one per line, leaving out "." and
        /// "..". An empty directory yields an empty list, and request errors reach the caller.
        /// </summary>
        public List<string> ListDirectory(string remoteDir)
        {
            string enderecoFTP = FtpUpdate.Controller.ConfiguracaoGlobal.EnderecoFTP;
            string usuarioFTP = FtpUpdate.Controller.ConfiguracaoGlobal.UsuarioFTP;
            string senhaFTP = FtpUpdate.Controller.ConfiguracaoGlobal.SenhaFTP;

            FtpWebRequest listRequest = (FtpWebRequest)WebRequest.Create(enderecoFTP + "/" + remoteDir);
            listRequest.Credentials = new NetworkCredential(usuarioFTP, senhaFTP);
            listRequest.Method = WebRequestMethods.Ftp.ListDirectory;
            using (WebResponse response = listRequest.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
            {
                string name = reader.ReadLine();

                List<string> files = new List<string>();

                // ReadLine returns null once the listing is exhausted, which ends the loop.
                while (name != null)
                {
                    if (name != "." && name != "..")
                        files.Add(name);
                    name = reader.ReadLine();
                }
                return files;
            }
        }

        /// <summary>
        /// Targets the same URI as RunFtpCommand, but reads the file through FileInfo and lets any
        /// exception reach the caller instead of returning a message. It does not call GetResponse.
        /// </summary>
        public void UploadFile(string remoteFile, string localFile)
        {
            string enderecoFTP = FtpUpdate.Controller.ConfiguracaoGlobal.EnderecoFTP;
            string usuarioFTP = FtpUpdate.Controller.ConfiguracaoGlobal.UsuarioFTP;
            string senhaFTP = FtpUpdate.Controller.ConfiguracaoGlobal.SenhaFTP;

            FtpWebRequest ftpRequest = (FtpWebRequest)WebRequest.Create(enderecoFTP + "/" + remoteFile + "/" + Path.GetFileName(localFile));
            ftpRequest.Method = WebRequestMethods.Ftp.UploadFile;
            ftpRequest.Credentials = new NetworkCredential(usuarioFTP, senhaFTP);
            ftpRequest.UseBinary = true;
            ftpRequest.KeepAlive = false;

            FileInfo file = new FileInfo(localFile);
            // The whole file is held in one array sized from FileInfo.Length.
            byte[] fileContent = new byte[file.Length];

            using (FileStream stream = file.OpenRead())
            {
                stream.Read(fileContent, 0, Convert.ToInt32(file.Length));
            }

            using (Stream writer = ftpRequest.GetRequestStream())
            {
                writer.Write(fileContent, 0, fileContent.Length);
            }
        }

        /// <summary>
        /// Asks the server to rename the file at address/pathOrigem to nomeNovo through the FTP
        /// rename command. Server errors reach the caller as exceptions.
        /// </summary>
        public void RenameFile(string pathOrigem, string nomeNovo)
        {
            string enderecoFTP = FtpUpdate.Controller.ConfiguracaoGlobal.EnderecoFTP;
            string usuarioFTP = FtpUpdate.Controller.ConfiguracaoGlobal.UsuarioFTP;
            string senhaFTP = FtpUpdate.Controller.ConfiguracaoGlobal.SenhaFTP;

            // Wrapping the joined string in new Uri throws UriFormatException before any network
            // call if the address and path do not form a valid URI.
            FtpWebRequest ftpRequest = (FtpWebRequest)WebRequest.Create(new Uri(enderecoFTP + "/" + pathOrigem)); //Todas as mudanças dessa conexão ocorrerá no FTP
            ftpRequest.Method = WebRequestMethods.Ftp.Rename; //Definido para renomear
            ftpRequest.RenameTo = nomeNovo; //Novo nome
            ftpRequest.UseBinary = true;
            ftpRequest.Credentials = new NetworkCredential(usuarioFTP, senhaFTP);

            FtpWebResponse response = (FtpWebResponse)ftpRequest.GetResponse();
            Stream ftpStream = response.GetResponseStream();

            

            ftpStream.Close();
            response.Close();
        }

    }
}
