/*
 * Checks that a FAC_CABECERA_INTER written by XmlSerializer puts each field in a child element in
 * the tempuri namespace and reads back with the same values. Also checks that a FEC_ENV_RESUM not
 * in xs:dateTime form makes deserialization fail rather than yield a default date.
 */
using System;
using System.IO;
using System.Xml.Linq;
using System.Xml.Serialization;
using SEE_PRISATRO_CARGA_CPES_V2.PRISATRO.WS;
using Xunit;

namespace WS.Tests {
    public class FacCabeceraInterTests {

        /// <summary>
        /// Child elements are looked up in this namespace. Without it, Element returns null, the
        /// string cast gives null and the assert fails.
        /// </summary>
        private static readonly XNamespace Tempuri = "http://tempuri.org/";

        private readonly XmlSerializer serializer = new XmlSerializer(typeof(FAC_CABECERA_INTER));

        [Fact]
        public void HeaderIsWrittenAsTheServiceXmlAndReadBackWithItsValues() {
            var header = new FAC_CABECERA_INTER {
                TXT_SERIE = "F001",
                TXT_CORRELATIVO = "00000123",
                NUM_RUC_EMIS = "20123456789",
                NOM_RZN_SOC_RECP = "Comercial Andina S.A.C.",
                MNT_TOT = "118.00",
                COD_MND = "PEN",
                FEC_ENV_RESUM = new DateTime(2026, 12, 2, 10, 30, 15),
            };

            var xml = new StringWriter();
            serializer.Serialize(xml, header);

            // Parsing the written text as plain XML checks the element names and text directly,
            // without relying on the serializer's own reading.
            var root = XElement.Parse(xml.ToString());
            Assert.Equal("FAC_CABECERA_INTER", root.Name.LocalName);
            Assert.Equal("F001", (string)root.Element(Tempuri + "TXT_SERIE"));
            Assert.Equal("00000123", (string)root.Element(Tempuri + "TXT_CORRELATIVO"));
            Assert.Equal("20123456789", (string)root.Element(Tempuri + "NUM_RUC_EMIS"));
            Assert.Equal("Comercial Andina S.A.C.", (string)root.Element(Tempuri + "NOM_RZN_SOC_RECP"));
            Assert.Equal("118.00", (string)root.Element(Tempuri + "MNT_TOT"));
            Assert.Equal("PEN", (string)root.Element(Tempuri + "COD_MND"));
            // A DateTime with no Kind set is written with no offset and no fractional seconds, so
            // the text matches this literal exactly.
            Assert.Equal("2026-12-02T10:30:15", (string)root.Element(Tempuri + "FEC_ENV_RESUM"));

            var back = (FAC_CABECERA_INTER)serializer.Deserialize(new StringReader(xml.ToString()));
            Assert.Equal("F001", back.TXT_SERIE);
            Assert.Equal("00000123", back.TXT_CORRELATIVO);
            Assert.Equal("20123456789", back.NUM_RUC_EMIS);
            Assert.Equal("Comercial Andina S.A.C.", back.NOM_RZN_SOC_RECP);
            Assert.Equal("118.00", back.MNT_TOT);
            Assert.Equal("PEN", back.COD_MND);
            // DateTime equality compares ticks only, so this confirms the time survived the round
            // trip to the second.
            Assert.Equal(header.FEC_ENV_RESUM, back.FEC_ENV_RESUM);
        }

        [Fact]
        public void HeaderWhoseDateIsNotAnXsDateTimeIsRefused() {
            // The root has no default namespace and the children use the t prefix for tempuri, the
            // same layout the first test reads.
            const string xml =
                "<FAC_CABECERA_INTER xmlns:t=\"http://tempuri.org/\">" +
                "<t:TXT_SERIE>F001</t:TXT_SERIE><t:FEC_ENV_RESUM>02/12/2026</t:FEC_ENV_RESUM>" +
                "</FAC_CABECERA_INTER>";

            // The day-first text is not xs:dateTime. The serializer wraps the parse failure in
            // InvalidOperationException, and the inner FormatException identifies the bad date.
            var error = Assert.Throws<InvalidOperationException>(() => serializer.Deserialize(new StringReader(xml)));
            Assert.IsType<FormatException>(error.InnerException);
        }
    }
}
