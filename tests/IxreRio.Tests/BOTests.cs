/*
 * Checks three flags the business objects derive: whether a field is a user field, taken from its
 * SQL column name; whether it is a date field, taken from its column name; and whether a sample
 * list counts as locked, taken from its two lock flags.
 */
using IxreRio.BO;
using Xunit;

namespace IxreRio.Tests
{
    public class BOTests
    {
        [Theory]
        [InlineData("User05", true)]
        [InlineData("notes", false)]
        [InlineData(null, false)]
        public void UserFieldIsTheUserColumnPrefix(string sqlColumn, bool expected)
        {
            Assert.Equal(expected, new SampleField { SQLColumnName = sqlColumn }.IsUserField);
        }

        [Theory]
        [InlineData("user19", true)]
        [InlineData("lastbookout", true)]
        [InlineData("IntroDateTime", false)]
        [InlineData("user18", false)]
        public void DateFieldsAreTheFiveDateColumns(string column, bool expected)
        {
            // user18 is false while user19 is true, so the date check goes by exact column names
            // and not by the user prefix.
            Assert.Equal(expected, new SampleField { ColumnName = column }.IsDateField);
        }

        [Fact]
        public void SampleListIsLockedByEitherKindOfLock()
        {
            Assert.False(new SampleList().ContainsLocked);
            Assert.True(new SampleList { ContainsLockedAudit = true }.ContainsLocked);
            Assert.True(new SampleList { ContainsLockedEdit = true }.ContainsLocked);
        }
    }
}
