/*
 * Reads and writes pipe-separated text files of program records as PlanilhaTO lists. The local
 * base at ControllerFtp.Caminho_Base_Local holds four columns (program, version, Vencimento,
 * UltimaVerificacao); LerBaseLocal reads it and UpdateProgramaPlanilha rewrites it. The downloaded
 * list at ControllerFtp.Caminho_Arquivos_FTP holds eight or more columns and is read by
 * LerWebAutomatico and LerWebManual. Every reader skips rows whose program name is blank or
 * contains one resolved marker string, and the class keeps no state, depending only on those two
 * paths.
 */
using System;
using System.Collections.Generic;
using System.IO;
using FtpUpdate.DAO;
using FtpUpdate.Controller;

namespace FtpUpdate.DAO_Bases_Arquivos
{
    public class Dados
    {
        /// <summary>
        /// Returns an empty list when the file is missing. Any failure while reading a row discards
        /// the whole file, such as a kept row with fewer than four fields or a date
        /// Convert.ToDateTime cannot parse. Example: a single row "P|1.0", with no marker in its
        /// name, fails at values[2], so an empty list is returned and deletion of the file is
        /// attempted.
        /// </summary>
        public List<PlanilhaTO> LerBaseLocal() 
	    {            
            List<PlanilhaTO> lstPlanilha = new List<PlanilhaTO>();            

            try
            {
                if (File.Exists(ControllerFtp.Caminho_Base_Local))
                {
                    StreamReader sr = new StreamReader(ControllerFtp.Caminho_Base_Local);

                    try
                    {
                        string linha = string.Empty;

                        while ((linha = sr.ReadLine()) != null)
                        {
                            PlanilhaTO planilha = new PlanilhaTO();

                            string[] values = linha.Split('|');

                            // Trimmed and given the same substring replacement as both web
                            // readers; UpdateProgramaPlanilha reads names without it.
                            planilha.Programa = values[0].Trim().Replace(StringResolver.Resources2.aaw2ypuPXs(3396), StringResolver.Resources2.aaw2ypuPXs(3020));
                            if (!(planilha.Programa.Contains(StringResolver.Resources2.aaw2ypuPXs(5944))) && (planilha.Programa.Trim() != ""))
                            {
                                planilha.Versao = values[1].Trim();
                                // A blank date stays at default(DateTime), which
                                // UpdateProgramaPlanilha writes back as an empty field.
                                if (values[2].Trim() != "") planilha.Vencimento = Convert.ToDateTime(values[2].Trim());
                                if (values[3].Trim() != "") planilha.UltimaVerificacao = Convert.ToDateTime(values[3].Trim());
                                lstPlanilha.Add(planilha);
                            }                            
                        }

                        sr.Close();
                        sr.Dispose();
                    }
                    catch
                    {
                        sr.Close();
                        sr.Dispose();
                        // The list is replaced rather than returned partly filled, so callers
                        // never see rows parsed before the failure; a failed delete is swallowed
                        // and the file stays.
                        lstPlanilha = new List<PlanilhaTO>();
                        try
                        {
                            File.Delete(ControllerFtp.Caminho_Base_Local);
                        }
                        catch 
                        {                            
                        }                        
                    }                    
                }
            }
            catch
            {
                // Reached, for example, when the reader cannot be opened; the list is still empty
                // here and a failed delete is swallowed too.
                try
                {
                    File.Delete(ControllerFtp.Caminho_Base_Local);
                    lstPlanilha = new List<PlanilhaTO>();
                }
                catch
                {            
                }
            }
            
            
           
            return lstPlanilha;
	    }

        /// <summary>
        /// Keeps a row when its name is non-empty and its column 5 type equals tipo or the resolved
        /// default type. tipo itself is also compared with the default, so whether other types are
        /// filtered depends on that resolved value. I/O errors propagate to the caller, unlike in
        /// LerBaseLocal, though the finally block still closes the reader.
        /// </summary>
        public List<PlanilhaTO> LerWebAutomatico()
        {
            string tipo = "Automático";

            List<PlanilhaTO> lstPlanilha = new List<PlanilhaTO>();

            if (File.Exists(ControllerFtp.Caminho_Arquivos_FTP))
            {
                string sTipoInstalacao = "";
                string linha = string.Empty;

                StreamReader sr = new StreamReader(ControllerFtp.Caminho_Arquivos_FTP);
                try
                {
                    while ((linha = sr.ReadLine()) != null)
                    {
                        sTipoInstalacao = "";
                        PlanilhaTO planilha = new PlanilhaTO();

                        // Example: "A|1.0" splits into 2 fields; six pipes are appended, giving
                        // exactly 8 fields, so indexes 0 to 7 are always present below.
                        string[] values = linha.Split('|');
                        // A short row reads its missing fields, up to the eighth, as empty.
                        if (values.Length < 8) values = (linha + new string('|', 8 - values.Length)).Split('|');

                        planilha.Programa = values[0].Trim().Replace(StringResolver.Resources2.aaw2ypuPXs(3396), StringResolver.Resources2.aaw2ypuPXs(3020));

                        try
                        {
                            // A blank column 5, as on rows with fewer than six fields, maps to the
                            // default type.
                            sTipoInstalacao = values[5].Trim() != "" ? values[5].Trim() : StringResolver.Resources2.aaw2ypuPXs(5950);                        
                        }
                        catch 
                        {
                            sTipoInstalacao = StringResolver.Resources2.aaw2ypuPXs(5950);                        
                        }
                                        

                        if ((planilha.Programa != "") && 
                            ((sTipoInstalacao == tipo) || (sTipoInstalacao == StringResolver.Resources2.aaw2ypuPXs(5950)) || (tipo == StringResolver.Resources2.aaw2ypuPXs(5950))))
                        {
                            if (!(planilha.Programa.Contains(StringResolver.Resources2.aaw2ypuPXs(5944))) && (planilha.Programa.Trim() != ""))
                            {
                                planilha.Versao = values[1].Trim();
                                try
                                {
                                    // An unparseable date is ignored and Vencimento keeps its
                                    // default, instead of failing the whole read as LerBaseLocal
                                    // does.
                                    if (values[2].Trim() != "") planilha.Vencimento = Convert.ToDateTime(values[2].Trim());
                                }
                                catch 
                                {                                
                                }                            
                                // Column 5 is used only for filtering here; TipoInstalacao is not
                                // set on these records.
                                planilha.DiretorioSalvar = values[3].Trim();
                                planilha.ProcessoNome = values[4].Trim();
                                planilha.NotificarEmail = values[6].Trim();
                                planilha.Dependencia = values[7].Trim();
                                lstPlanilha.Add(planilha);
                            }  
                        }
                    }
                }
                finally
                {
                    sr.Close();
                }
            }

            return lstPlanilha;
        }

        /// <summary>
        /// Returns every non-blank, marker-free row with no type filtering; I/O errors propagate
        /// and the finally block closes the reader.
        /// </summary>
        public List<PlanilhaTO> LerWebManual()
        {
            List<PlanilhaTO> lstPlanilha = new List<PlanilhaTO>();

            if (File.Exists(ControllerFtp.Caminho_Arquivos_FTP))
            {
                string linha = string.Empty;

                StreamReader sr = new StreamReader(ControllerFtp.Caminho_Arquivos_FTP);
                try
                {
                    while ((linha = sr.ReadLine()) != null)
                    {
                        PlanilhaTO planilha = new PlanilhaTO();

                        string[] values = linha.Split('|');
                        // A short row reads its missing fields, up to the eighth, as empty.
                        if (values.Length < 8) values = (linha + new string('|', 8 - values.Length)).Split('|');

                        planilha.Programa = values[0].Trim().Replace(StringResolver.Resources2.aaw2ypuPXs(3396), StringResolver.Resources2.aaw2ypuPXs(3020));
                        if (!(planilha.Programa.Contains(StringResolver.Resources2.aaw2ypuPXs(5944))) && (planilha.Programa.Trim() != ""))
                        {
                            planilha.Versao = values[1].Trim();
                            try
                            {
                                if (values[2].Trim() != "") planilha.Vencimento = Convert.ToDateTime(values[2].Trim());                            
                            }
                            catch 
                            {                            
                            }
                            planilha.DiretorioSalvar = values[3].Trim();
                            planilha.ProcessoNome = values[4].Trim();
                            planilha.NotificarEmail = values[6].Trim();
                            planilha.Dependencia = values[7].Trim();
                            try
                            {
                                // The padding stops at eight fields, so column 8 exists only on
                                // rows with nine or more; for shorter rows the index exception is
                                // caught and TipoInstalacao stays unset.
                                planilha.TipoInstalacao = values[8].Trim();
                            }
                            catch 
                            {                            
                            }
                            lstPlanilha.Add(planilha);
                        }
                    }
                }
                finally
                {
                    sr.Close();
                }
            }

            return lstPlanilha;
        }


        /// <summary>
        /// Loads the base into memory, then rewrites the whole file from that list, so rows the
        /// loader skips (blank or marker names) vanish from the file. A parse failure closes the
        /// reader and rethrows a new Exception carrying only the message, before anything is
        /// written.
        /// </summary>
        public void UpdateProgramaPlanilha(PlanilhaTO planilhaUpdate)
        {
            planilhaUpdate.UltimaVerificacao = DateTime.Now;
            List<PlanilhaTO> lstPlanilha = new List<PlanilhaTO>();

            #region Carregar base existente

            if (File.Exists(ControllerFtp.Caminho_Base_Local))
            {
                string linha = string.Empty;
                StreamReader sr = new StreamReader(ControllerFtp.Caminho_Base_Local);

                try
                {
                    while ((linha = sr.ReadLine()) != null)
                    {
                        PlanilhaTO planilha = new PlanilhaTO();

                        string[] values = linha.Split('|');
                        planilha.Programa = values[0].Trim();
                        if (!(planilha.Programa.Contains(StringResolver.Resources2.aaw2ypuPXs(5944))) && (planilha.Programa.Trim() != ""))
                        {
                            planilha.Versao = values[1].Trim();

                            if (values[2].Trim() != "") planilha.Vencimento = Convert.ToDateTime(values[2].Trim());
                            if (values[3].Trim() != "") planilha.UltimaVerificacao = Convert.ToDateTime(values[3].Trim());

                            lstPlanilha.Add(planilha);
                        }
                    }
                }
                catch (Exception ex)
                {
                    sr.Close();
                    throw new Exception(ex.Message);
                }
                sr.Close();
            }
            #endregion


            #region Update

            // Each row whose name equals planilhaUpdate.Programa exactly takes the new version and
            // the current time but keeps its stored Vencimento; if no row matches, no row is added
            // for it.
            if ((planilhaUpdate.ProgramaEncontrado) && (File.Exists(ControllerFtp.Caminho_Base_Local)))
            {
                // StreamWriter(path) truncates the existing file, so the loop below replaces the
                // base rather than appending to it.
                StreamWriter sw = new StreamWriter(ControllerFtp.Caminho_Base_Local);
                try
                {
                    foreach (PlanilhaTO planilha in lstPlanilha)
                    {
                        if (planilha.Programa == planilhaUpdate.Programa)
                        {
                            planilha.UltimaVerificacao = DateTime.Now;

                            // Dates equal to default(DateTime) become empty fields; others use one
                            // resolved format string.
                            sw.WriteLine(planilhaUpdate.Programa + "|" +
                                         planilhaUpdate.Versao + "|" +
                                         (planilha.Vencimento != new DateTime() ? planilha.Vencimento.ToString(StringResolver.Resources2.aaw2ypuPXs(5970)) : "") + "|" +
                                         (planilha.UltimaVerificacao != new DateTime() ? planilha.UltimaVerificacao.ToString(StringResolver.Resources2.aaw2ypuPXs(5970)) : ""));
                        }
                        else
                        {
                            sw.WriteLine(planilha.Programa + "|" +
                                         planilha.Versao + "|" +
                                         (planilha.Vencimento != new DateTime() ? planilha.Vencimento.ToString(StringResolver.Resources2.aaw2ypuPXs(5970)) : "") + "|" +
                                         (planilha.UltimaVerificacao != new DateTime() ? planilha.UltimaVerificacao.ToString(StringResolver.Resources2.aaw2ypuPXs(5970)) : ""));
                        }
                    }
                }
                catch (Exception ex)
                {                    
                    sw.Flush();
                    sw.Close();
                    // The original exception becomes the inner one; the file may hold only the
                    // rows written before the failure.
                    throw new Exception(ex.Message, ex);
                }    
                sw.Flush();            
                sw.Close();
            }
            else
            {
                // Also used when the base does not exist, creating it. No duplicate check is made,
                // so a name already in the base with ProgramaEncontrado false ends up on two rows.
                lstPlanilha.Add(planilhaUpdate);
                StreamWriter sw = new StreamWriter(ControllerFtp.Caminho_Base_Local);
                try
                {
                    foreach (PlanilhaTO planilha in lstPlanilha)
                    {
                        sw.WriteLine(planilha.Programa + '|' +
                                     planilha.Versao + '|' +
                                     (planilha.Vencimento != new DateTime() ? planilha.Vencimento.ToString(StringResolver.Resources2.aaw2ypuPXs(5970)) : "") + '|' +
                                     (planilha.UltimaVerificacao != new DateTime() ? planilha.UltimaVerificacao.ToString(StringResolver.Resources2.aaw2ypuPXs(5970)) : ""));
                    }                    

                    sw.Flush();
                    sw.Close();
                }
                catch (Exception ex)
                {
                    sw.Flush();                    
                    sw.Close();                    
                    throw new Exception(ex.Message, ex);
                }                
            }

            #endregion

        }
    }
}
