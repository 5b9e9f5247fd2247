using RALNOZA.Core.Manager;
using Xunit;

namespace FENVALIX.Tests.Net
{
    public class UnityUtilToolsTests
    {
        [Fact]
        public void MobilePhoneFollowsTheChosenCountry()
        {
            Assert.True(UnityUtilTools.MobilePhoneMatch(ECountrytype.China, "13812345678"));
            Assert.True(UnityUtilTools.MobilePhoneMatch(ECountrytype.HongKong, "91234567"));
            Assert.True(UnityUtilTools.MobilePhoneMatch(ECountrytype.Macau, "66123456"));
            // A Hong Kong number is no mainland number.
            Assert.False(UnityUtilTools.MobilePhoneMatch(ECountrytype.China, "91234567"));
        }

        [Fact]
        public void EmailNeedsNameAtDomain()
        {
            Assert.True(UnityUtilTools.EmailMatch("alice@mail.example.com"));
            Assert.False(UnityUtilTools.EmailMatch("alice.mail.example.com"));
        }

        [Fact]
        public void VerificationCodeIsFourToSixDigits()
        {
            Assert.True(UnityUtilTools.VerificationCodeMatch("482913"));
            Assert.False(UnityUtilTools.VerificationCodeMatch("48a913"));
        }
    }
}
