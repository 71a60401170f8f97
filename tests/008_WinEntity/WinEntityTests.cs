/*
 * Checks two entity types without any UI. The first test covers how CodeNameData renders under
 * each display option. The second covers how PhoneData parses, classifies, validates and formats
 * numbers written with hyphens, spaces or neither.
 */
using ALVIRIO.Win.Entity;
using Xunit;

namespace ALVIRIO.Tests.WinEntity
{
    public class WinEntityTests
    {
        [Fact]
        public void CodeNameShowsAsItsOptionSays()
        {
            CodeNameData data = new CodeNameData("A001", "ITQ");
            // With no option set, only the name shows.
            Assert.Equal("ITQ", data.ToString());
            data.Option = CodeNameData.CODE_NAME_OPTION;
            Assert.Equal("ITQ(A001)", data.ToString());
            data.Option = CodeNameData.SLASH_OPTION;
            Assert.Equal("ITQ / A001", data.ToString());
            data.Option = CodeNameData.CODE_OPTION;
            Assert.Equal("A001", data.ToString());
        }

        [Fact]
        public void ParsesChecksAndFormatsPhoneNumbers()
        {
            PhoneData seoul = new PhoneData("02-1234-5678");
            Assert.Equal("02", seoul.Ddd);
            Assert.Equal(PhoneType.TN, seoul.GetPhoneType());
            Assert.Equal("02-1234-5678", seoul.ToString());
            // RegularNo pads the area code to three digits, "02" to "002". For the mobile number
            // it also pads the three-digit prefix to four, giving "01001234567", and parsing that
            // back yields the unpadded FullNo.
            Assert.Equal("002" + "1234" + "5678", seoul.RegularNo);

            PhoneData mobile = new PhoneData("010 123 4567");
            Assert.Equal(PhoneType.HP, mobile.GetPhoneType());
            Assert.Equal("010-123-4567", mobile.ToString());
            Assert.Equal("01001234567", mobile.RegularNo);
            Assert.Equal("0101234567", new PhoneData(mobile.RegularNo).FullNo);

            // An unknown area code gives an empty Ddd, INVALID_NO and an empty string.
            PhoneData bad = new PhoneData("099-123-4567");
            Assert.Equal("", bad.Ddd);
            Assert.Equal(PhoneType.INVALID_NO, bad.GetPhoneType());
            Assert.Equal("", bad.ToString());
            Assert.False(new PhoneData("1234").IsValidTnInfo());
        }
    }
}
