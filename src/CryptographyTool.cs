/*
 * Encrypts and decrypts strings with Rijndael using a key and IV set once by Init. Encrypt turns
 * UTF-8 text into Base64 ciphertext and Decrypt reverses it, both in the default CBC mode with
 * PKCS7 padding. Init must run before either call.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;

public class CryptographyTool : Singletone<CryptographyTool>
{
	private byte[] _aesKey;
	private byte[] _aesIV;

    private int _keySize;
    private int _ivSize;

	private string _key;
	private string _iv;

	private string _key64;
	private string _iv64;

    public void Init(string key, string iv)
    {
        // Key and IV become ASCII bytes, so their sizes in bits are the character count times 8.
        // The block size comes from the IV length: 16 characters give a 128-bit block and 32
        // characters give a 256-bit Rijndael block.
        _keySize = key.Length * 8;
        _ivSize = iv.Length * 8;

		_key = key;
		_iv = iv;

		_aesKey = Encoding.ASCII.GetBytes(_key);
		_aesIV = Encoding.ASCII.GetBytes(_iv);

		_key64 = Convert.ToBase64String(_aesKey);
		_iv64 = Convert.ToBase64String(_aesIV);
    }

    public string Encrypt(string text)
    {
        // Only 16- or 32-character key and IV values are used; any other length skips encryption.
        if ((_key.Length == 16 || _key.Length == 32) &&
           (_iv.Length == 16 || _iv.Length == 32))
        {
            RijndaelManaged rDel=new RijndaelManaged();

            rDel.KeySize = _keySize;
            rDel.BlockSize = _ivSize;
            rDel.Padding = PaddingMode.PKCS7;

            rDel.Key = _aesKey;
            rDel.IV = _aesIV;

            ICryptoTransform encryptor = rDel.CreateEncryptor(rDel.Key, rDel.IV);

            byte[] inData = null;
			using(MemoryStream msEncrypt = new MemoryStream())
			{
				// Disposing the CryptoStream before ToArray flushes the final padded block. For
				// example, "abc" (3 bytes) with a 128-bit block pads to 16 bytes, which is 24
				// Base64 characters.
				using(CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
				{
					byte[] toEncrypt= Encoding.UTF8.GetBytes(text);
					csEncrypt.Write(toEncrypt, 0, toEncrypt.Length);
				}
				inData = msEncrypt.ToArray();
			}
            
            return Convert.ToBase64String(inData);
        }

        // An empty string is returned when the key or IV length is not accepted.
        return "";
    }

    public string Decrypt(string text)
    {
            // Decrypt has no length check, so key and IV sizes that RijndaelManaged rejects raise
            // exceptions here. Input that is not Base64 makes FromBase64String throw.
            RijndaelManaged rDel = new RijndaelManaged();

			rDel.KeySize = _keySize;
			rDel.BlockSize = _ivSize;
			rDel.Mode = CipherMode.CBC;
			rDel.Padding = PaddingMode.PKCS7;
			rDel.Key = _aesKey;
			rDel.IV = _aesIV;

            ICryptoTransform decryptor = rDel.CreateDecryptor();

            byte[] inData = null;
			using(MemoryStream msDecrypt = new MemoryStream())
			{
				using(CryptoStream csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Write))
				{
					byte[] outData = Convert.FromBase64String(text);
					csDecrypt.Write(outData, 0, outData.Length);
				}
				inData = msDecrypt.ToArray();
			}


			return Encoding.UTF8.GetString(inData);
    }

}
