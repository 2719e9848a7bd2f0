/*
 * Tests the RegExChecks predicates with strings on both sides of each rule: digits-only integers,
 * signed decimals with comma or dot, money with at most two decimals and no sign, times of day,
 * four-part dotted addresses and file names.
 */
using Xunit;

namespace EvteLin.Tests
{
    // The rules that the forms check typed text with before they use it.
    public class RegExChecksTests
    {
        [Fact]
        public void IntegerIsDigitsOnly()
        {
            Assert.True(RegExChecks.isStrInteger("042"));
            // An empty string fails, so at least one digit is required.
            Assert.False(RegExChecks.isStrInteger(""));
            Assert.False(RegExChecks.isStrInteger("-3"));
            Assert.False(RegExChecks.isStrInteger("3,5"));
        }

        [Fact]
        public void NumberTakesASignAndACommaOrDotDecimal()
        {
            Assert.True(RegExChecks.isStrNumber("12,5"));
            Assert.True(RegExChecks.isStrNumber("-0.125"));
            // A separator with no digits after it fails.
            Assert.False(RegExChecks.isStrNumber("12,"));
            Assert.False(RegExChecks.isStrNumber("1.2.3"));
            Assert.False(RegExChecks.isStrNumber("abc"));
        }

        [Fact]
        public void MoneyHasAtMostTwoDecimalsAndNoSign()
        {
            Assert.True(RegExChecks.isStrMoney("10,50"));
            Assert.True(RegExChecks.isStrMoney("7"));
            // Three decimals are one too many.
            Assert.False(RegExChecks.isStrMoney("10,505"));
            Assert.False(RegExChecks.isStrMoney("-5"));
        }

        [Fact]
        public void HourIsATimeOfDay()
        {
            Assert.True(RegExChecks.isStrHour("23:59:00"));
            // The hour runs only up to 23.
            Assert.False(RegExChecks.isStrHour("24:00:00"));
            Assert.False(RegExChecks.isStrHour("12:60:00"));
        }

        [Fact]
        public void IpAddressHasFourPartsUpTo255()
        {
            Assert.True(RegExChecks.isStrIpAddress("127.0.0.1"));
            // Each part is limited to 255.
            Assert.False(RegExChecks.isStrIpAddress("256.1.1.1"));
            Assert.False(RegExChecks.isStrIpAddress("1.2.3"));
        }

        [Fact]
        public void FileNameHoldsNoFolderOrWildcard()
        {
            // Cyrillic letters, digits and spaces are accepted.
            Assert.True(RegExChecks.fileName("Клиент 2026"));
            Assert.False(RegExChecks.fileName("a\\b"));
            Assert.False(RegExChecks.fileName("a/b"));
            Assert.False(RegExChecks.fileName("a*"));
        }
    }
}
