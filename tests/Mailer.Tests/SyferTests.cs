/*
 * Checks that Syfer returns a password with Polish letters unchanged, that the stored form differs
 * from the plain text, and that text it did not encrypt decrypts to an empty string.
 */
using Xunit;

namespace eldanix.Tests;

public class SyferTests
{
    [Fact]
    public void Haslo_ZPolskimiZnakami_WracaBezZmian_AZapisNieJestJawny()
    {
        string zaszyfrowane = Syfer.ZaszyfrujHaslo("Zażółć gęślą jaźń");

        Assert.NotEqual("Zażółć gęślą jaźń", zaszyfrowane);
        Assert.Equal("Zażółć gęślą jaźń", Syfer.OdszyfrujHaslo(zaszyfrowane));
    }

    [Fact]
    public void OdszyfrujHaslo_TekstNieBedacySzyfrem_DajePusty()
    {
        Assert.Equal("", Syfer.OdszyfrujHaslo("QUJDRA=="));
    }
}
