using System;
using System.Text;
using System.Security.Cryptography;

public static class MD5
{
    public static string Encrypt(string strToEncrypt)
    {
        
        //To start we need to turn our string into an array of bytes
        UTF8Encoding ue = new UTF8Encoding();
        byte[] bytes = ue.GetBytes(strToEncrypt);

        //Hash the string
        MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
        byte[] hashBytes = md5.ComputeHash(bytes);

        //Convert the hash bytes into a hex string to return it
        string hashString = "";

        for (int i = 0; i < hashBytes.Length; i++)
        {
            hashString += Convert.ToString(hashBytes[i], 16).PadLeft(2, '0');
        }

        return hashString.PadLeft(32, '0');
    }
    
}
