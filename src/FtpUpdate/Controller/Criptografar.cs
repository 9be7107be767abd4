/*
 * Encrypts and decrypts settings text with AES. Both public methods build a fresh Aes through
 * CriarAes, whose key and IV come only from Nome_Sistema and the fixed salt, so Descriptografar
 * reads back what Criptografa wrote.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace FtpUpdate.Controller
{
    /// <summary>
    /// Criptografia simétrica (AES) das configurações de texto gravadas no INI. O resultado é
    /// gravado em Base64; um valor vazio ou nulo é gravado e lido como vazio.
    /// </summary>
    public class Criptografar
    {
        private static readonly byte[] salt = Encoding.UTF8.GetBytes("UpdateManager.ini");

        private static Aes CriarAes()
        {
            Aes aes = Aes.Create();
            // Both values come from one derivation stream: the first 32 bytes become the AES-256
            // key and the next 16 the IV, so the two differ.
            using (Rfc2898DeriveBytes chave = new Rfc2898DeriveBytes(GlobalConstants.Nome_Sistema, salt, 1000))
            {
                aes.Key = chave.GetBytes(32);
                aes.IV = chave.GetBytes(16);
            }
            return aes;
        }

        public static string Criptografa(string texto)
        {
            if (string.IsNullOrEmpty(texto))
                return "";

            using (Aes aes = CriarAes())
            {
                byte[] dados = Encoding.UTF8.GetBytes(texto);
                // With the default padding, 5 UTF-8 bytes such as abcde fill one 16-byte block,
                // which Base64 writes as 24 characters.
                byte[] cifrado = aes.CreateEncryptor().TransformFinalBlock(dados, 0, dados.Length);
                return Convert.ToBase64String(cifrado);
            }
        }

        public static string Descriptografar(string texto)
        {
            if (string.IsNullOrEmpty(texto))
                return "";

            using (Aes aes = CriarAes())
            {
                byte[] dados = Convert.FromBase64String(texto);
                byte[] decifrado = aes.CreateDecryptor().TransformFinalBlock(dados, 0, dados.Length);
                return Encoding.UTF8.GetString(decifrado);
            }
        }
    }
}
