using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;

public class AESEncrypt
{
    static string EncryptString(string plainText, byte[] key, byte[] iv)
    {
        byte[] encrypted;

        using (AesManaged aesAlg = new AesManaged())
        {
            aesAlg.Mode = CipherMode.CBC;

            byte[] key32 = new byte[32];
            Array.Copy(key, 0, key32, 0, 32);
            
            aesAlg.Key = key32;
            aesAlg.IV = iv;

            ICryptoTransform encryptor = aesAlg.CreateEncryptor(aesAlg.Key, aesAlg.IV);

            using (MemoryStream msEncrypt = new MemoryStream())
            {

                using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                {

                    byte[] toEncrypt = Encoding.ASCII.GetBytes(plainText);

                    csEncrypt.Write(toEncrypt, 0, toEncrypt.Length);
                    csEncrypt.FlushFinalBlock();
                    byte[] encryptedBytes = msEncrypt.ToArray();
                    encrypted = new byte[encryptedBytes.Length];
                    Array.Copy(encryptedBytes, encrypted, encryptedBytes.Length);
                    Array.Clear(encryptedBytes, 0, encryptedBytes.Length);
                    msEncrypt.Close();
                    csEncrypt.Close();
                }
            }
        }

        return Convert.ToBase64String(encrypted);
    }

    static string DecryptString(string cipherText, byte[] key, byte[] iv)
    {
        string plaintext = string.Empty;

        using (AesManaged aesAlg = new AesManaged())
        {
            aesAlg.Mode = CipherMode.CBC;

            byte[] key32 = new byte[32];
            Array.Copy(key, 0, key32, 0, 32);

            aesAlg.Key = key32;
            aesAlg.IV = iv;

            ICryptoTransform decryptor = aesAlg.CreateDecryptor(aesAlg.Key, aesAlg.IV);

            using (MemoryStream msDecrypt = new MemoryStream())
            {

                using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Write))
                {
                    
                    try
                    {
                        byte[] encryptedBytes = Convert.FromBase64String(cipherText);
                        csDecrypt.Write(encryptedBytes, 0, encryptedBytes.Length);
                        csDecrypt.FlushFinalBlock();

                        byte[] decrypted = msDecrypt.ToArray();
                        plaintext = Encoding.ASCII.GetString(decrypted, 0, decrypted.Length);                        
                    }
                    finally
                    {
                        msDecrypt.Close();
                        csDecrypt.Close();
                    }
                }
            }
        }
        return plaintext;
    }

    const string password = "YOUR_AES_PASSWORD";

    public static string Encrypt(string stringToEncrypt)
    {
        byte[] key = SHA256.Create().ComputeHash(Encoding.ASCII.GetBytes(password));
        byte[] IV = new byte[16];
        return EncryptString(stringToEncrypt, key, IV);
    }

    public static string Decrypt(string stringToDecrypt)
    {
        byte[] key = SHA256.Create().ComputeHash(Encoding.ASCII.GetBytes(password));
        byte[] IV = new byte[16];
        return DecryptString(stringToDecrypt, key, IV);
    }

}
