/*
 * Appends one line with a local timestamp to log_atualizacao.txt in the folder from
 * ControllerFtp.Caminho_Pasta_Licenca, creating the folder and the file on first use. Each line
 * reads "dd/MM/yyyy HH:mm:ss - text". Any exception is swallowed, so a failed write is lost and
 * never reaches the caller.
 */
using System;
using System.IO;


namespace FtpUpdate.Controller
{
    public class GravarLog
    {

        public static void Gravar(string texto)
        {
            string pasta = ControllerFtp.Caminho_Pasta_Licenca;
            string arquivo_log = "log_atualizacao.txt";
            string arquivo = Path.Combine(pasta, arquivo_log);
            string Texto = string.Empty;


            try
            {
                // On the first write, an empty file is created and closed, then a new StreamWriter
                // opens it and writes the first entry.
                if (!File.Exists(arquivo))
                {
                    if (!Directory.Exists(pasta)) 
                        Directory.CreateDirectory(pasta);

                   FileStream fs = new FileStream(arquivo, FileMode.Create);
                                       
                        
                    fs.Close();
                    StreamWriter w = new StreamWriter(arquivo);
                    
                                
                    //Write a line of text
                    Texto = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss");
                    Texto = Texto + " - " + texto;
                    w.WriteLine(Texto);

                    //Close the file
                    w.Flush();
                    w.Close();
                }
                else
                {
                    // The true argument opens the file in append mode, so earlier entries are
                    // kept.
                    StreamWriter w2 = new StreamWriter(arquivo, true);
                                          


                    //Write a line of text
                    Texto = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss");
                    Texto = Texto + " - " + texto;
                    w2.WriteLine(Texto);

                    //Close the file
                    w2.Flush();
                    w2.Close();
                }
            }
            catch
            {
            }
          
        }
        
    }
}
