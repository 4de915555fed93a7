/*
 * Reads and writes a whole DbMapXml as one XML file through XmlSerializer.
 */
using System.IO;
using System.Xml.Serialization;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory.DatabaseMap.Serialize
{
    public static class DbMapXmlSerializer
    {
        public static DbMapXml Load(string fileName)
        {
            var serializer = new XmlSerializer(typeof(DbMapXml));
            TextReader temp = new StreamReader(fileName);
            var dbMapXml = (DbMapXml)serializer.Deserialize(temp);
            temp.Close();
            return dbMapXml;
        }

        public static void Save(DbMapXml dbMapXml, string fileName)
        {
            var serializer = new XmlSerializer(typeof(DbMapXml));
            // StreamWriter creates the file, or overwrites an existing file of that name.
            TextWriter temp = new StreamWriter(fileName);
            serializer.Serialize(temp, dbMapXml);
            temp.Close();
        }
    }
}
