using System.Collections.Generic;
using System.IO;
using System.Text;
using DYMO.Common;
using Xunit;

namespace DYMO.RhinoPro.Tests
{
	public class CommonTests
	{
		[Fact]
		public void PropertyListKeepsEveryValueType()
		{
			TDictionary inner = new TDictionary { { "Int", 7 } };
			TDictionary dict = new TDictionary
			{
				{ "String", "text <&>" }, { "True", true }, { "False", false }, { "Int", -12 }, { "Float", 2.5f },
				{ "Char", '\u25a1' }, { "Bytes", new byte[] { 0, 255 } }, { "Dict", inner }, { "Array", new TArray { 1, "two" } },
			};
			MemoryStream stream = new MemoryStream();
			XmlSerializer serializer = new XmlSerializer();
			serializer.WritePropertyList(dict, stream);
			stream.Position = 0;
			TDictionary back = serializer.ReadPropertyList(stream);

			Assert.Equal("text <&>", back["String"]);
			Assert.Equal(true, back["True"]);
			Assert.Equal(false, back["False"]);
			Assert.Equal(-12, back["Int"]);
			Assert.Equal(2.5f, back["Float"]);
			Assert.Equal('\u25a1', back["Char"]);
			Assert.Equal(new byte[] { 0, 255 }, back["Bytes"]);
			Assert.Equal(7, ((TDictionary)back["Dict"])["Int"]);
			Assert.Equal(new object[] { 1, "two" }, (TArray)back["Array"]);
			Assert.Equal(2, back.AsInteger("Float"));
		}

		[Fact]
		public void CsvReaderSplitsQuotedFieldsAndSkipsEmptyLines()
		{
			string text = "a,\"b,\"\"c\"\"\nd\",e\r\n\r\nf\tg\n";
			using (CsvReader reader = new CsvReader(new MemoryStream(Encoding.UTF8.GetBytes(text)), Encoding.UTF8, '\0'))
			{
				List<List<string>> rows = reader.Read();
				Assert.Equal(2, rows.Count);
				Assert.Equal(new[] { "a", "b,\"c\"\nd", "e" }, rows[0]);
				Assert.Equal(new[] { "f\tg" }, rows[1]);
			}
			using (CsvReader reader = new CsvReader(new MemoryStream(Encoding.UTF8.GetBytes("f\tg")), Encoding.UTF8, '\t'))
				Assert.Equal(new[] { "f", "g" }, reader.Read()[0]);
		}
	}
}
