/*
 * Holds shared navigation indexes and writes DataSets to XML files with fixed names in the current
 * working directory, one method per file. Each writer returns without writing on a null DataSet
 * and otherwise overwrites any existing file, since FileMode.Create truncates it.
 */
using System.Data.SqlServerCe;
using System.IO;
using System.Data;

namespace videoteka
{
    /// <summary>
    /// Static, so every caller shares these values; searchnavigacija sets them from the member
    /// file.
    /// </summary>
    public static class navvarijable
    {
        public static int prezimekretanje = 0;
        public static int imekretanje = 0;
    }
    public static class Pisanje
    {
        public static void pisixml(DataSet thisDataSet)
        {
            if (thisDataSet == null)
                return;
            // A relative path, so the file lands in the process's current directory, where
            // searchnavigacija reads it back.
            string path = "myXmlDoc.xml";
            using (FileStream fs = new FileStream(path, FileMode.Create))
            {
                thisDataSet.WriteXml(fs);
            }
        }
        public static void pisixmlfilma(DataSet thisDataSet)
        {
            if (thisDataSet == null)
                return;
            string path = "film.xml";
            using (FileStream fs = new FileStream(path, FileMode.Create))
            {
                thisDataSet.WriteXml(fs);
            }

        }
        public static void pisixmlizdavanja(DataSet thisDataSet)
        {
            if (thisDataSet == null)
                return;
            string path = "izdavanje.xml";
            using (FileStream fs = new FileStream(path, FileMode.Create))
            {
                thisDataSet.WriteXml(fs);
            }
        }
    }
}
