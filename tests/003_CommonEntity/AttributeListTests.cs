/*
 * Checks AttributeList, an ordered list of named string values. Names are trimmed on write and on
 * lookup, null and missing names read as empty, and the list converts to XML, to and from data
 * rows and tables, and to and from a one-line text form.
 */
using System.Data;
using ALVIRIO.Common.Entity;
using Xunit;

namespace ALVIRIO.Tests.CommonEntity
{
    public class AttributeListTests
    {
        [Fact]
        public void KeepsOrderTrimsAndReadsMissingNamesAsEmpty()
        {
            AttributeList list = new AttributeList();
            // The name is trimmed and stored as LicenseNumber.
            list[" LicenseNumber "] = "  A001-0001 ";
            list["spName"] = "홍길동";
            list["LicenseNumber"] = "A001-0002";   // overwrite keeps the first position
            list["Empty"] = null;

            // Three items remain: LicenseNumber, spName and Empty.
            Assert.Equal(3, list.Count);
            Assert.Equal("LicenseNumber", list.GetName(0));
            Assert.Equal("A001-0002", list["LicenseNumber"]);
            Assert.Equal("", list["Empty"]);
            Assert.Equal("", list["version"]);
            // Lookup trims as well, so ' spName' finds index 1.
            Assert.Equal(1, list.IndexOf(" spName"));

            list.RemoveAt(0);
            Assert.Equal("spName", list.GetName(0));

            // Empty now has no value at index 2 and still reads as empty.
            list.Values = new System.Collections.ArrayList { "김철수" };   // fewer values than names
            Assert.Equal("", list["Empty"]);
        }

        [Fact]
        public void GetXmlEscapesValuesAndEncodesNames()
        {
            AttributeList list = new AttributeList();
            list["sTitle"] = "ITQ <한글> & 엑셀";
            list["a b"] = "1";
            // The space in 'a b' becomes _x0020_, the XmlConvert name encoding, while <, > and &
            // in values become entities.
            Assert.Equal("<ROOT><sTitle>ITQ &lt;한글&gt; &amp; 엑셀</sTitle><a_x0020_b>1</a_x0020_b></ROOT>", list.GetXml(null));
        }

        [Fact]
        public void EqualsComparesNamesAndValuesItemByItem()
        {
            AttributeList list = new AttributeList();
            list["type"] = "ITQ";
            list["seat"] = "01";
            // The clone is separate: changing its seat leaves the original at 01.
            AttributeList copy = list.Clone();
            Assert.True(list.Equals(copy));
            copy["seat"] = "02";
            Assert.False(list.Equals(copy));
        }

        [Fact]
        public void BridgesDataRowsAndTables()
        {
            DataTable table = new DataTable("codes");
            table.Columns.Add("code");
            table.Columns.Add("name");
            table.Rows.Add("A001", " ITQ ");
            table.Rows.Add("G001", "GTQ");

            // The row's " ITQ " comes back trimmed.
            AttributeList byRow = AttributeList.FromDataRow(table.Rows[0]);
            Assert.Equal("ITQ", byRow["name"]);

            // Keys come from the code column and values from the name column, so G001 maps to GTQ.
            AttributeList byKey = AttributeList.FromDataTable(table, "code", "name");
            Assert.Equal("GTQ", byKey["G001"]);

            DataTable back = byKey.ToDataTable(true);
            Assert.Equal(2, back.Rows.Count);
        }

        [Fact]
        public void SerializesAndParsesBack()
        {
            AttributeList list = new AttributeList();
            list["RemoteDir"] = "정상\\";
            list["Time"] = "10:30";   // a ':' inside a value survives

            string serial = list.Serialize();
            // Traced: '>' starts the text, then each item follows as name:value|.
            Assert.Equal(">RemoteDir:정상\\|Time:10:30|", serial);

            AttributeList back = AttributeList.Deserialize(serial);
            // For Time to read back as 10:30, each item must be split at its first ':' only.
            Assert.Equal("10:30", back["Time"]);
            Assert.Equal("정상\\", back["RemoteDir"]);
            // Blank input gives null rather than an empty list.
            Assert.Null(AttributeList.Deserialize("  "));
        }
    }
}
