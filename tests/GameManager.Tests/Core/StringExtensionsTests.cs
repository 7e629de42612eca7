/*
 * Checks that encryption round-trips, that decryption accepts spaces in place of plus signs, and
 * that the stable hash gives fixed values.
 */
using GameManager.Core.Extensions;

namespace GameManager.Tests.Core;

public class StringExtensionsTests
{
    [Theory]
    [InlineData("card 6037-9912")]
    [InlineData("سلام دنیا")]
    public void EncryptThenDecrypt_GivesTheTextBack(string text)
    {
        var cipher = text.Encrypt();

        Assert.NotEqual(text, cipher);
        Assert.Equal(text, cipher.Decrypt());
    }

    [Fact]
    public void Decrypt_AcceptsSpacesInPlaceOfPlus()
    {
        // Scans up to 200 sample texts for a cipher that contains a plus. First throws if none
        // does.
        var (text, cipher) = Enumerable.Range(0, 200)
            .Select(i => ("text" + i, ("text" + i).Encrypt()))
            .First(pair => pair.Item2.Contains('+'));

        Assert.Equal(text, cipher.Replace('+', ' ').Decrypt());
    }

    [Fact]
    public void GetStableHashCode_GivesAKnownValue()
    {
        Assert.Equal(781547, "abc".GetStableHashCode());
        Assert.Equal(23, "".GetStableHashCode());
    }
}
