/*
 * Checks that a string was signed with the embedded RSA public key. The Base64 signature is
 * checked as a SHA-1 signature over the UTF-8 bytes of the data. The check passes only if, in
 * addition, the XOR of all modulus bytes equals xorSumComp.
 */
using UnityEngine;
using System;
using SimpleJSON;
using System.Security.Cryptography;
using System.Text;

internal static class AppKey
{
    //  store licence public key modulus (placeholder)
    private static byte[] n = new byte[] {
        0x00
    };
    private static byte[] e = new byte[] {
        1, 0, 1
    };

    private const byte xorSumComp = 2;

    // Verify that the data came from the purchased source.
    public static bool Verify(string signedData, string signature)
    {            
        // Null or empty input returns false before any crypto work is done.
        if(signedData == null || signedData.Length == 0 || signature == null || signature.Length == 0)
        {
            return false;
        }

        byte xorSumCalc = 0;
        foreach(byte x in n)
        {
            xorSumCalc ^= x;
        }

        RSAParameters pars = new RSAParameters();
        pars.Modulus = n;
        pars.Exponent = e;            

        var rsaProvider = new System.Security.Cryptography.RSACryptoServiceProvider();            
        var dataBytes = System.Text.Encoding.UTF8.GetBytes(signedData);
        // A malformed Base64 signature throws FormatException here instead of returning false.
        var signatureBytes = Convert.FromBase64String(signature);
        rsaProvider.ImportParameters(pars);
        var sha1 = new SHA1Managed();

        return rsaProvider.VerifyData(dataBytes, sha1, signatureBytes) && xorSumCalc == xorSumComp;
    }
}
