/// <summary>
/// The cipher of the encrypted asset bundles; its class is not in the repository. The game encrypts its
/// bundles to hide them from a reader, so no decoder is written here: Decrypt hands back no bytes, and an
/// encrypted bundle loads as no bundle, as a damaged one does. Bundles without a key load as they are.
/// </summary>
public class MyAesEncryptor
{
    public MyAesEncryptor(string key)
    {
    }

    public byte[] Decrypt(byte[] data)
    {
        return new byte[0];
    }
}
