/*
 * Unit checks of small library pieces, each test independent of the others: the multi-part-key
 * heap cache, the ROE code and range helpers, employer business number validation with its error
 * texts from the string table, MerchantAccount's change notifications and the CLI's
 * standard-output writer. The console test swaps Console.Out and puts the old writer back in a
 * finally block, so later tests still write to the real console.
 */
using System;
using System.IO;
using Sage.Business.CRE.Payroll.CanadaROE;
using Sage.Business.CRE.Payroll.Common;
using Sage.CRE300.AccountingCore.Entities;
using Sage.Messaging.CRE.ResidentialManagement.MessageDataCache;
using Sage.Presentation.CRE.ResidentialManagement;
using Xunit;

public class CoreTests
{
    [Fact]
    public void CacheKeysOnAllPartsAndRefusesDuplicates()
    {
        // The cache is built with 2, and the asserts below show that a key of one part and a key
        // with an empty part both throw ApplicationException.
        var cache = new MessagingHeapCache(2);
        Assert.True(cache.Insert("v1", "A", "B"));
        // A second insert on the same parts returns false, and the find after it shows the first
        // value, v1, is kept.
        Assert.False(cache.Insert("v2", "A", "B"));
        object value;
        Assert.True(cache.Find(out value, "A", "B"));
        Assert.Equal("v1", value);
        Assert.False(cache.Find(out value, "A", "C"));
        Assert.Null(value);
        Assert.Throws<ApplicationException>(() => cache.Insert("v", "A"));
        Assert.Throws<ApplicationException>(() => cache.Find(out value, "A", ""));
        // AB+C and A+BC must be keys distinct from A+B and from each other; if the parts were
        // simply joined end to end, these would collide and an insert would return false.
        Assert.True(cache.Insert("v3", "AB", "C"));
        Assert.True(cache.Insert("v4", "A", "BC"));
        Assert.True(cache.Find(out value, "AB", "C"));
        Assert.Equal("v3", value);
        // Reset empties the cache, so the earlier A,B entry is no longer found.
        cache.Reset();
        Assert.False(cache.Find(out value, "A", "B"));
    }

    [Fact]
    public void RoeCodeMapsAndChecks()
    {
        // Language 2 gives F and 9 gives E rather than an exception, unlike the special-payments
        // and pay-period lookups below, which throw on codes they don't map.
        Assert.Equal("F", ROEUtility.GetPrintingLanguage(2));
        Assert.Equal("E", ROEUtility.GetPrintingLanguage(9));
        Assert.Equal("S", ROEUtility.GetIssueType(2));
        Assert.Equal("Y", ROEUtility.GetExpectedRecallCode(3));
        Assert.Equal("W", ROEUtility.GetSpecialPaymentsPeriod(2));
        Assert.Throws<InvalidSpecialPaymentsPeriodException>(() => ROEUtility.GetSpecialPaymentsPeriod(3));
        Assert.Equal(27, ROEUtility.GetMaxPayPeriodForPayPeriodType(2));
        Assert.Equal(13, ROEUtility.GetMaxPayPeriodForPayPeriodType(8));
        Assert.Throws<InvalidPayPeriodTypeException>(() => ROEUtility.GetMaxPayPeriodForPayPeriodType(9));
        Assert.Equal(240, ROEUtility.GetMaxInsurableHours(new DateTime(2026, 3, 1), new DateTime(2026, 3, 11), 1));
        Assert.Equal(8904, ROEUtility.GetMaxInsurableHours(new DateTime(2025, 1, 1), new DateTime(2026, 2, 5), 1));
        // One cent is a valid amount while zero and 1000000 are not, so amounts must be positive
        // and below some upper limit.
        Assert.True(ROEUtility.ValidAmount(0.01));
        Assert.False(ROEUtility.ValidAmount(0));
        Assert.False(ROEUtility.ValidAmount(1000000));
        // A serial is a W followed by exactly eight digits: a short one, a wrong letter, a letter
        // among the digits and null all fail.
        Assert.True(ROEUtility.ValidSerialNumber("W12345678"));
        Assert.False(ROEUtility.ValidSerialNumber("W1234567"));
        Assert.False(ROEUtility.ValidSerialNumber("X12345678"));
        Assert.False(ROEUtility.ValidSerialNumber("W1234567A"));
        Assert.False(ROEUtility.ValidSerialNumber(null));
    }

    /// <summary>
    /// Each case fails for one reason and must give the string-table text for its key, which must
    /// not be empty, so a missing table entry fails the test.
    /// </summary>
    [Theory]
    [InlineData("  ", "CanadaBusNumberRequired")]
    [InlineData("123456789RT0001", "CanadaBusNumberInvalidFormat")]
    [InlineData("223456789RP0001", "CanadaBusNumberInvalidFirstChar")]
    [InlineData("123456789RP0000", "CanadaBusNumberInvalidLastFour")]
    public void BusinessNumberFailuresGiveTheirTexts(string number, string key)
    {
        string error;
        Assert.False(CommonCanadaValidation.ValidEmployerBusinessNumber(number, out error));
        Assert.Equal(StringTable.GetString(key), error);
        Assert.False(string.IsNullOrEmpty(error));
    }

    [Fact]
    public void ValidBusinessNumberPasses()
    {
        string error;
        // Surrounding spaces are accepted, and success sets error to an empty string, not null.
        Assert.True(CommonCanadaValidation.ValidEmployerBusinessNumber(" 712345678RP0010 ", out error));
        Assert.Equal("", error);
    }

    [Fact]
    public void MerchantAccountRaisesThePropertyName()
    {
        var account = new MerchantAccount();
        string changed = null;
        // The handler keeps only the last property name raised, so each assert checks the most
        // recent change.
        account.PropertyChanged += (s, e) => changed = e.PropertyName;
        account.SPSMerchantID = "M1";
        Assert.Equal("SPSMerchantID", changed);
        // Setting PrimaryKey raises PrimaryKey and also changes MerchantAccountID, so the two
        // share one value.
        account.PrimaryKey = "K";
        Assert.Equal("PrimaryKey", changed);
        Assert.Equal("K", account.MerchantAccountID);
    }

    [Fact]
    public void CliWritesWithoutNewline()
    {
        var old = Console.Out;
        var writer = new StringWriter();
        Console.SetOut(writer);
        try
        {
            ICommandLineInterface cli = new CLI();
            cli.WriteToStdOut("a");
            cli.WriteToStdOut("b");
        }
        finally
        {
            Console.SetOut(old);
        }
        // "ab" with no line break between the parts shows WriteToStdOut adds no newline.
        Assert.Equal("ab", writer.ToString());
    }
}
