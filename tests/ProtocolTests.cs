using Xunit;

public class ProtocolTests
{
    [Fact]
    public void AesEncryptRoundTripsAndMatchesTheProtocolsKnownAnswer()
    {
        Assert.Equal("oSmDyo0rfFpDW+qGpca3vA==", AESEncrypt.Encrypt("FULLTABLE"));
        Assert.Equal("FULLTABLE", AESEncrypt.Decrypt(AESEncrypt.Encrypt("FULLTABLE")));
        Assert.Equal("hAh2cKd3s4c5c7 2P 25 1 1", AESEncrypt.Decrypt(AESEncrypt.Encrypt("hAh2cKd3s4c5c7 2P 25 1 1")));
    }

    [Fact]
    public void Md5GivesTheKnownHexDigest()
    {
        Assert.Equal("900150983cd24fb0d6963f7d28e17f72", MD5.Encrypt("abc"));
        Assert.Equal("900150983cd24fb0d6963f7d28e17f72", MD5Script.Encrypt("abc"));
    }
}
