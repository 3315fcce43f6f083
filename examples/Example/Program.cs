/*
 * One XmlSerializer built for FAC_CABECERA_INTER both reads the file and writes the object back,
 * so input and output share the same element layout. Exit code 1 means the XML could not be read;
 * 0 means success.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using SEE_PRISATRO_CARGA_CPES_V2.PRISATRO.WS;

// Reads an invoice header from the file given, prints a few of its fields and writes it back as XML.
static class Program {
    static int Main(string[] args) {
        var serializer = new XmlSerializer(typeof(FAC_CABECERA_INTER));
        FAC_CABECERA_INTER header;
        try {
            using (var file = File.OpenRead(args[0])) {
                header = (FAC_CABECERA_INTER)serializer.Deserialize(file);
            }
        } catch (InvalidOperationException e) {
            // XmlSerializer wraps read errors in InvalidOperationException, and the underlying
            // cause, such as a FormatException, is in InnerException, so both messages are
            // printed.
            Console.Error.WriteLine(e.InnerException == null ? e.Message : e.Message + " " + e.InnerException.Message);
            return 1;
        }

        Console.WriteLine("Comprobante: {0}-{1}", header.TXT_SERIE, header.TXT_CORRELATIVO);
        Console.WriteLine("RUC emisor:  {0}", header.NUM_RUC_EMIS);
        Console.WriteLine("Total:       {0} {1}", header.MNT_TOT, header.COD_MND);
        // The s format gives the sortable yyyy-MM-ddTHH:mm:ss form.
        Console.WriteLine("Envio:       {0:s}", header.FEC_ENV_RESUM);
        serializer.Serialize(Console.Out, header);
        Console.WriteLine();
        return 0;
    }
}
