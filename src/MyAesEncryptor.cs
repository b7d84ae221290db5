using System.Security.Cryptography;
using System.Text;

/// <summary>
/// The AES of the encrypted asset bundles: the key is the index entry's aesKey as UTF-8 text
/// (16, 24 or 32 characters), ECB with PKCS7 padding.
/// </summary>
public class MyAesEncryptor
{
    private readonly byte[] _key;

    public MyAesEncryptor(string key)
    {
        _key = Encoding.UTF8.GetBytes(key);
    }

    public byte[] Decrypt(byte[] data)
    {
        using (Aes aes = Aes.Create())
        {
            aes.Key = _key;
            return aes.DecryptEcb(data, PaddingMode.PKCS7);
        }
    }
}
