/*
 * Builds a customers-to-accounts sync configuration from the command line, writes it to an XML
 * file, reads that file back and prints every setting, so the console output shows what survives
 * the XML round trip. The same XmlSerializer handles both directions, and the file must be fully
 * written and closed before it is read.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using AIS2.Adapter.Data.Types;
using AIS2.Adapter.Integration;
using BackOffice.Processes.Configuration;

namespace BackOffice.Processes.Example
{
  public class Program
  {
    static int Main(string[] args)
    {
      // Four arguments are needed: the output path, then the three names copied into the config in
      // that order. With fewer, the program prints usage and exits with 1 without creating any
      // file.
      if (args.Length < 4)
      {
        Console.WriteLine("usage: example <file.xml> <front-office adapter> <back-office adapter> <transformation>");
        return 1;
      }

      Customers2AccountsSyncConfig config = new Customers2AccountsSyncConfig();
      config.FrontOfficeAdapterName = args[1];
      config.BackOfficeAdapterName = args[2];
      config.Transformation = args[3];
      config.LastRunTime = new AisDateTime { Value = DateTime.Now };
      config.LastInsertedToken = new JournalToken { Journal = BackOfficeConst.Entities.Customers.Journal, Position = 1 };
      config.LastDeletedToken = new JournalToken { Journal = FrontOfficeConst.Entities.Accounts.Journal, Position = 1 };

      XmlSerializer serializer = new XmlSerializer(typeof(Customers2AccountsSyncConfig));
      // Disposing the writer flushes and closes the file before the reader opens the same path, so
      // the read sees the whole XML document.
      using (StreamWriter writer = new StreamWriter(args[0]))
      {
        serializer.Serialize(writer, config);
      }
      Customers2AccountsSyncConfig read;
      using (StreamReader reader = new StreamReader(args[0]))
      {
        read = (Customers2AccountsSyncConfig)serializer.Deserialize(reader);
      }

      // The token properties are cast to JournalToken here so that their Journal and Position can
      // be printed.
      JournalToken inserted = (JournalToken)read.LastInsertedToken;
      JournalToken deleted = (JournalToken)read.LastDeletedToken;
      Console.WriteLine("FrontOfficeAdapterName: " + read.FrontOfficeAdapterName);
      Console.WriteLine("BackOfficeAdapterName: " + read.BackOfficeAdapterName);
      Console.WriteLine("Transformation: " + read.Transformation);
      Console.WriteLine("LastRunTime: " + read.LastRunTime.Value);
      Console.WriteLine("LastInsertedToken: " + inserted.Journal + " at " + inserted.Position);
      Console.WriteLine("LastDeletedToken: " + deleted.Journal + " at " + deleted.Position);
      return 0;
    }
  }
}
