/*
 * Round-trips LDIF through the library's writer and reader functions and, when a slapd server is
 * available, through ldapmodify. The first class writes change records to a StringWriter, checks
 * which values come out base64-encoded, and reads the text back with GetLDIFChangeObject and
 * GetLDIFFullObjectFromBlock, which take records in order from one StreamReader. Two tests check
 * how LDIFGeneralizedTimeValueSpec formats times under a changed time zone and culture, and
 * restore the process setting in finally. The second class writes an add and a modify to a
 * temporary file, applies it with ldapmodify, then searches the entry to see the values stored
 * unchanged.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;
using ZenmeDor.IO;

namespace Security.Tests.Ldap
{
    public class LdifTests
    {
        [Fact]
        public void ChangeAdd_WrittenAndReadBack_KeepsPlainAndBase64Values()
        {
            // The ü makes the DN non-ASCII, so the writer must emit it base64-encoded after "dn::"
            // instead of printing it.
            DistinguishedName dn = "cn=Müller,ou=people,dc=example,dc=test";
            var record = new LDIFChangeAdd(new LDIFDNSpec(dn), new ILDIFAttrvalSpec[]
            {
                new LDIFAttrvalSpec(LdapAttributeDescription.SN, new LDIFValueSpec("Müller")),
                new LDIFAttrvalSpec(new LdapAttributeDescription("description"), new LDIFValueSpec("plain text")),
                new LDIFAttrvalSpec(new LdapAttributeDescription("title"), new LDIFValueSpec(" leading space")),
            });
            var writer = new StringWriter();

            new LDIFChangeRecordFileGenerator().GenerateFile(writer, new ILDIFChangeRecord[] { record });

            var text = writer.ToString();
            Assert.Contains("dn:: " + Base64("cn=Müller,ou=people,dc=example,dc=test"), text);
            Assert.Contains("sn:: " + Base64("Müller"), text);
            Assert.Contains("description: plain text", text);

            using (var reader = new StreamReader(new MemoryStream(Encoding.UTF8.GetBytes(text))))
            {
                Assert.Equal("version: 1", reader.ReadLine());

                // The callback turns a record's lines into key/value pairs; the predicate returns
                // true for every objectClass and key, so no attribute is dropped.
                var change = LDIFReaderFunctions.GetLDIFChangeObject(reader, (lines, name) => LDIFReaderFunctions.GetLdifPairs(lines, (objectClass, key) => true).ToList());

                Assert.Equal("add", change.ChangeType);
                Assert.Equal(dn, change.DN);
                // Read back, the base64 values come out decoded and " leading space" keeps its
                // space, whatever form the writer gave it.
                Assert.Equal(
                    new[] { Pair("sn", "Müller"), Pair("description", "plain text"), Pair("title", " leading space") },
                    change.LDIFPairs);
            }
        }

        [Fact]
        public void Blocks_WithFoldedLinesAndSeveralObjectClasses_AreReadWhole()
        {
            // Folded lines: a line starting with one space continues the previous one with that
            // space removed, so "ou=peo" + " ple" gives "ou=people" and "long" + "  text" gives
            // "long text". The "-" ends the mod-spec and the blank line ends the first record.
            var text = "dn: cn=alice,ou=peo\n ple,dc=example,dc=test\nchangetype: modify\nreplace: descr\n iption\ndescription: long\n  text\n-\n\n"
                + "dn: cn=bob,ou=people,dc=example,dc=test\nobjectClass: top\nobjectClass: per\n son\nsn: B\n";

            using (var reader = new StreamReader(new MemoryStream(Encoding.UTF8.GetBytes(text))))
            {
                var change = LDIFReaderFunctions.GetLDIFChangeObject(reader, (lines, name) => LDIFReaderFunctions.GetLdifPairs(lines, (objectClass, key) => true).ToList());
                // Takes the second record from where the first call stopped on the same reader.
                var content = LDIFReaderFunctions.GetLDIFFullObjectFromBlock(reader, (lines, name) => LDIFReaderFunctions.GetLdifPairs(lines, (objectClass, key) => true).ToList());

                Assert.Equal((DistinguishedName)"cn=alice,ou=people,dc=example,dc=test", change.DN);
                // The changetype line and the "-" separator are not among the pairs, and the
                // folded "descr" + "iption" joins into one attribute name.
                Assert.Equal(new[] { Pair("replace", "description"), Pair("description", "long text") }, change.LDIFPairs);
                // The expected order puts sn before the objectClass values, although the text
                // lists objectClass first.
                Assert.Equal(new[] { Pair("sn", "B"), Pair("objectClass", "top"), Pair("objectClass", "person") }, content.LDIFPairs);
            }
        }

        [Fact]
        public void GeneralizedTime_OfALocalTime_KeepsItsClockTimeBeforeItsOffset()
        {
            var zone = System.Environment.GetEnvironmentVariable("TZ");
            System.Environment.SetEnvironmentVariable("TZ", "Australia/Melbourne");
            // Drops cached zone data so TimeZoneInfo.Local is read again from the new TZ value;
            // the finally block does the same after restoring it.
            System.TimeZoneInfo.ClearCachedData();

            try
            {
                // 1 January falls in Melbourne's daylight-saving period, UTC+11, so the value must
                // keep the clock time 12:30:00 followed by +1100.
                var local = new System.DateTime(2024, 1, 1, 12, 30, 0, System.DateTimeKind.Local);

                Assert.Equal("20240101123000.000+1100", new LDIFGeneralizedTimeValueSpec(local).Value);
            }
            finally
            {
                System.Environment.SetEnvironmentVariable("TZ", zone);
                System.TimeZoneInfo.ClearCachedData();
            }
        }

        [Fact]
        public void GeneralizedTime_UnderACultureWithAnotherCalendar_IsWrittenInGregorianYears()
        {
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // th-TH uses the Thai Buddhist calendar by default, under which 2024 has another year
            // number; the value must still begin with 2024.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("th-TH");

            try
            {
                var utc = new System.DateTime(2024, 1, 1, 12, 30, 0, System.DateTimeKind.Utc);

                // A UTC time ends in Z instead of a numeric offset.
                Assert.Equal("20240101123000.000Z", new LDIFGeneralizedTimeValueSpec(utc).Value);
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        private static string Base64(string value)
        {
            return System.Convert.ToBase64String(Encoding.UTF8.GetBytes(value));
        }

        private static KeyValuePair<string, string> Pair(string key, string value)
        {
            return new KeyValuePair<string, string>(key, value);
        }
    }
}

namespace Security.Tests.Ldap
{
    using System;
    using Elmerio.Product.IdentityBroker;

    /// <summary>
    /// Joins the test collection that shares one slapd fixture; SlapdFact stands in for Fact on its
    /// tests.
    /// </summary>
    [Collection(SlapdCollection.Name)]
    public class LdifToSlapdTests
    {
        private readonly SlapdFixture _Slapd;

        public LdifToSlapdTests(SlapdFixture slapd)
        {
            _Slapd = slapd;
        }

        [SlapdFact]
        public void AddAndModifyRecords_AreAppliedByLdapmodify()
        {
            // A random eight-character suffix keeps the entry from clashing with entries left by
            // earlier runs against the same server.
            var cn = "ldif" + Guid.NewGuid().ToString("N").Substring(0, 8);
            DistinguishedName dn = $"cn={cn},{SlapdFixture.People}";
            var description = new LdapAttributeDescription("description");
            // An add with a non-ASCII sn, then a replace whose value has a leading space: the two
            // cases the writer must encode so that ldapmodify keeps them.
            var records = new ILDIFChangeRecord[]
            {
                new LDIFChangeAdd(new LDIFDNSpec(dn), new ILDIFAttrvalSpec[]
                {
                    new LDIFAttrvalSpec(LdapAttributeDescription.ObjectClass, new LDIFValueSpec("inetOrgPerson")),
                    new LDIFAttrvalSpec(LdapAttributeDescription.CN, new LDIFValueSpec(cn)),
                    new LDIFAttrvalSpec(LdapAttributeDescription.SN, new LDIFValueSpec("Müller")),
                }),
                new LDIFChangeModify(new LDIFDNSpec(dn), new ILDIFModSpec[]
                {
                    new LDIFModSpec(LDIFModSpecType.Replace, description, new[] { new LDIFAttrvalSpec(description, new LDIFValueSpec(" padded")) }),
                }),
            };
            var file = System.IO.Path.GetTempFileName();

            try
            {
                // UTF8Encoding(false) writes no byte-order mark, so the file's first bytes are its
                // first line.
                using (var writer = new StreamWriter(file, false, new UTF8Encoding(false)))
                {
                    new LDIFChangeRecordFileGenerator().GenerateFile(writer, records);
                }

                // Simple bind (-x) as the fixture's admin, applying the file's records in order.
                SlapdFixture.Run("ldapmodify", $"-x -H ldap://127.0.0.1:{_Slapd.Port} -D {SlapdFixture.AdminDN} -w {SlapdFixture.AdminPassword} -f {file}");
            }
            finally
            {
                // The temporary file is removed even when ldapmodify fails.
                File.Delete(file);
            }

            using (var connection = _Slapd.Bind())
            {
                // A base-scope search returns only the entry at dn.
                var entry = ((SearchResponse)connection.SendRequest(new SearchRequest(dn, "(objectClass=*)", SearchScope.BaseObject))).Single();

                Assert.Equal("Müller", entry.Attributes["sn"].Value);
                Assert.Equal(" padded", entry.Attributes["description"].Value);
            }
        }
    }
}
