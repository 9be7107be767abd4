using System;
using System.Collections.Generic;
using System.IO;

namespace FtpUpdate.Controller
{
    /// <summary>
    /// Lê e grava chaves de um arquivo INI ([SECAO] e CHAVE=VALOR). Uma chave ausente é lida como
    /// texto vazio; a gravação troca o valor da chave, ou a acrescenta, mantendo o resto do arquivo.
    /// </summary>
    public class LerGravarArquivoIni
    {
        private readonly string caminhoArquivo;

        public LerGravarArquivoIni(string caminhoArquivo)
        {
            this.caminhoArquivo = caminhoArquivo;
        }

        public string ReadString(string secao, string chave)
        {
            List<string> linhas = LerLinhas();
            int indice = LocalizarChave(linhas, secao, chave, out int fimSecao);

            if (indice < 0)
                return "";

            string linha = linhas[indice];
            return linha.Substring(linha.IndexOf('=') + 1).Trim();
        }

        /// <summary>
        /// Uma chave ausente ou que não é um número lança exceção.
        /// </summary>
        public int ReadInteger(string secao, string chave)
        {
            return Convert.ToInt32(ReadString(secao, chave));
        }

        public bool ReadBoolean(string secao, string chave)
        {
            return Convert.ToBoolean(ReadString(secao, chave));
        }

        public void WriteString(string secao, string chave, string valor)
        {
            List<string> linhas = LerLinhas();
            int indice = LocalizarChave(linhas, secao, chave, out int fimSecao);

            if (indice >= 0)
            {
                linhas[indice] = chave + "=" + valor;
            }
            else if (fimSecao >= 0)
            {
                linhas.Insert(fimSecao, chave + "=" + valor);
            }
            else
            {
                linhas.Add("[" + secao + "]");
                linhas.Add(chave + "=" + valor);
            }

            File.WriteAllLines(caminhoArquivo, linhas);
        }

        public void WriteBoolean(string secao, string chave, bool valor)
        {
            WriteString(secao, chave, valor.ToString());
        }

        private List<string> LerLinhas()
        {
            if (!File.Exists(caminhoArquivo))
                return new List<string>();

            return new List<string>(File.ReadAllLines(caminhoArquivo));
        }

        /// <summary>
        /// Retorna a linha da chave na seção, ou -1. fimSecao recebe a posição após a última linha
        /// não vazia da seção, ou -1 quando a seção não existe.
        /// </summary>
        private static int LocalizarChave(List<string> linhas, string secao, string chave, out int fimSecao)
        {
            fimSecao = -1;
            bool dentroSecao = false;

            for (int i = 0; i < linhas.Count; i++)
            {
                string linha = linhas[i].Trim();

                if (linha.StartsWith("[") && linha.EndsWith("]"))
                {
                    dentroSecao = linha.Substring(1, linha.Length - 2).Trim().Equals(secao, StringComparison.OrdinalIgnoreCase);
                    if (dentroSecao)
                        fimSecao = i + 1;
                }
                else if (dentroSecao && linha != "")
                {
                    fimSecao = i + 1;
                    int posicao = linha.IndexOf('=');
                    if (posicao > 0 && linha.Substring(0, posicao).Trim().Equals(chave, StringComparison.OrdinalIgnoreCase))
                        return i;
                }
            }

            return -1;
        }
    }
}
