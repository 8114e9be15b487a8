/*
 * Tests NIP and KSeF number validation against fixed good and bad examples.
 */
using lanneNia.melsarix;

namespace Faktury.Tests;

public class MFTests
{
    [Theory]
    [InlineData("5260250274", true)]
    [InlineData("5260250275", false)]
    [InlineData("526025027", false)]
    [InlineData("52602502A4", false)]
    public void Nip_needs_ten_digits_and_its_check_digit(string nip, bool dobry)
    {
        // Under the standard NIP weights 6,5,7,2,3,4,5,6,7, the first nine digits of 5260250274
        // sum to 169, and 169 mod 11 is 4, the last digit.
        Assert.Equal(dobry, Const.mf.WalidacjaNIP(nip));
    }

    [Theory]
    [InlineData("5260250274-20261214-0123456789AB-AA", true)]
    [InlineData("5260250274-20261214-0123456789AB-AB", false)]
    [InlineData("5260250274-20261214-0123456789ab-E4", false)]
    public void Ksef_number_needs_its_form_and_crc8(string numer, bool dobry)
    {
        // Lowercase hex in the middle part fails the form check whatever its check value.
        Assert.Equal(dobry, Const.mf.WalidacjaNumeruKSEF(numer));
    }
}
