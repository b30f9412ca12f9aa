/*
 * Tests that a customers-to-accounts sync configuration keeps its settings across serialization.
 * One test round-trips a filled-in config and an empty config through XML. The other test moves
 * the tokens between instances through their Serializable properties and checks that unrelated
 * bytes are rejected. RoundTrip and AssertToken are shared by both tests.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;
using AIS2.Adapter.Data.Types;
using AIS2.Adapter.Integration;
using BackOffice.Processes.Configuration;
using Xunit;

namespace BackOffice.Processes.Tests
{
  public class Customers2AccountsSyncConfigTests
  {
    /// <summary>
    /// The XML goes through an in-memory string and comes back as a new instance, so the assertions
    /// check only what survived serialization, not the original object.
    /// </summary>
    private static Customers2AccountsSyncConfig RoundTrip(Customers2AccountsSyncConfig config)
    {
      XmlSerializer serializer = new XmlSerializer(typeof(Customers2AccountsSyncConfig));
      StringWriter writer = new StringWriter();
      serializer.Serialize(writer, config);
      return (Customers2AccountsSyncConfig)serializer.Deserialize(new StringReader(writer.ToString()));
    }

    /// <summary>
    /// Assert.IsType fails unless the token is exactly JournalToken and not a derived type. It
    /// returns the token typed as JournalToken so that both fields can be compared.
    /// </summary>
    private static void AssertToken(string journal, long position, IJournalToken token)
    {
      JournalToken journalToken = Assert.IsType<JournalToken>(token);
      Assert.Equal(journal, journalToken.Journal);
      Assert.Equal(position, journalToken.Position);
    }

    [Fact]
    public void EverySettingComesBackFromXml()
    {
      Customers2AccountsSyncConfig config = new Customers2AccountsSyncConfig();
      config.FrontOfficeAdapterName = "FrontOffice";
      config.BackOfficeAdapterName = "BackOffice";
      config.Transformation = "Customers2Accounts.xslt";
      config.LastRunTime = new AisDateTime { Value = new DateTime(2026, 8, 1, 12, 30, 0) };
      config.LastDeletedToken = new JournalToken { Journal = "AccountJournals", Position = 7 };
      config.LastInsertedToken = new JournalToken { Journal = "CustomerJournals", Position = 9 };

      Customers2AccountsSyncConfig read = RoundTrip(config);

      Assert.Equal("FrontOffice", read.FrontOfficeAdapterName);
      Assert.Equal("BackOffice", read.BackOfficeAdapterName);
      Assert.Equal("Customers2Accounts.xslt", read.Transformation);
      Assert.Equal(new DateTime(2026, 8, 1, 12, 30, 0), read.LastRunTime.Value);
      AssertToken("AccountJournals", 7, read.LastDeletedToken);
      AssertToken("CustomerJournals", 9, read.LastInsertedToken);

      // A config that was never filled in must also round-trip: LastRunTime comes back equal to
      // AisDateTime.Null, and both tokens stay null instead of becoming empty tokens.
      Customers2AccountsSyncConfig defaults = RoundTrip(new Customers2AccountsSyncConfig());

      Assert.Equal(AisDateTime.Null, defaults.LastRunTime);
      Assert.Null(defaults.LastDeletedToken);
      Assert.Null(defaults.LastInsertedToken);
    }

    [Fact]
    public void EachTokenReadsBackUnderItsOwnName()
    {
      Customers2AccountsSyncConfig config = new Customers2AccountsSyncConfig();
      Assert.Null(config.LastDeletedToken);
      Assert.Null(config.LastInsertedToken);

      config.LastDeletedToken = new JournalToken { Journal = "AccountJournals", Position = 3 };
      config.LastInsertedToken = new JournalToken { Journal = "CustomerJournals", Position = 5 };
      // Copying only the Serializable properties into a fresh config must be enough to rebuild
      // both tokens. Positions 3 and 5 differ, so a deleted and inserted token that swapped places
      // would fail the assertions.
      Customers2AccountsSyncConfig moved = new Customers2AccountsSyncConfig();
      moved.LastDeletedTokenSerializable = config.LastDeletedTokenSerializable;
      moved.LastInsertedTokenSerializable = config.LastInsertedTokenSerializable;

      AssertToken("AccountJournals", 3, moved.LastDeletedToken);
      AssertToken("CustomerJournals", 5, moved.LastInsertedToken);

      // These bytes are valid BinaryFormatter output for a Version, not for a token. The test
      // expects each token getter to throw SerializationException rather than return null or some
      // other object.
      MemoryStream stream = new MemoryStream();
      new BinaryFormatter().Serialize(stream, new Version(1, 2));
      moved.LastDeletedTokenSerializable = stream.ToArray();
      moved.LastInsertedTokenSerializable = stream.ToArray();
      Assert.Throws<SerializationException>(() => moved.LastDeletedToken);
      Assert.Throws<SerializationException>(() => moved.LastInsertedToken);
    }
  }
}
