/*
 * Holds state kept between runs: a last run time, two journal tokens, two adapter names and a
 * transformation string. Each token is stored only as a byte array. The typed token properties
 * convert on every access with BinaryFormatter, while the byte[] properties expose the raw bytes
 * so XmlSerializer can save and load them. Reading a token back goes through a nested binder that
 * accepts only types implementing IJournalToken.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using AIS2.Adapter.Integration;
using AIS2.Adapter.Data.Types;

namespace BackOffice.Processes.Configuration
{
  [Serializable()]
  public class Customers2AccountsSyncConfig
  {
    /// <summary>
    /// Set to AisDateTime.Null by the constructor, so a fresh config carries no previous run time.
    /// </summary>
    private AisDateTime		lastRunTime;

    /// <summary>
    /// Serialized token bytes; null means no token is stored, and the typed getter then returns
    /// null.
    /// </summary>
    private byte[]			byteArrLastDeletedToken;
    private byte[]			byteArrLastInsertedToken;
    /// <summary>
    /// These default to empty strings rather than null.
    /// </summary>
    private string      frontOfficeAdapterName = "";
    private string      backOfficeAdapterName = "";
    private string      transformation = "";

    public Customers2AccountsSyncConfig()
    {
      this.lastRunTime = AisDateTime.Null;
    }

    #region Public Members

    public AisDateTime LastRunTime
    {
      get { return this.lastRunTime; }
      set
      {
        this.lastRunTime = value;
      }
    }

    /// <summary>
    /// Excluded from XML, so the token travels through LastDeletedTokenSerializable instead; each
    /// get builds a new token instance from the bytes.
    /// </summary>
    [XmlIgnore]
    public IJournalToken LastDeletedToken
    {
      get
      {
        if (this.byteArrLastDeletedToken == null) return null;

        MemoryStream memStream;
        BinaryFormatter binFormatter = new BinaryFormatter();
        // Makes deserialization fail with SerializationException when the stored type does not
        // implement IJournalToken.
        binFormatter.Binder = new JournalTokenBinder();

        memStream = new MemoryStream(this.byteArrLastDeletedToken);

        try
        {
          return (IJournalToken)binFormatter.Deserialize(memStream);
        }
        finally
        {
          memStream.Close();
        }
      }
      set
      {
        BinaryFormatter binFormatter = new BinaryFormatter();
        MemoryStream memStream = new MemoryStream();

        try
        {
          binFormatter.Serialize(memStream, value);
        }
        finally
        {
          memStream.Close();
        }

        // Runs after the stream is closed; MemoryStream.ToArray still returns the written contents
        // at that point.
        this.byteArrLastDeletedToken = memStream.ToArray();
      }
    }

    /// <summary>
    /// XmlSerializer writes a byte array as base64, so this carries the token through XML
    /// unchanged.
    /// </summary>
    public byte[] LastDeletedTokenSerializable
    {
      get { return this.byteArrLastDeletedToken; }
      set
      {
        this.byteArrLastDeletedToken = value;
      }
    }

    /// <summary>
    /// Works like LastDeletedToken, but over the inserted-token bytes.
    /// </summary>
    [XmlIgnore]
    public IJournalToken LastInsertedToken
    {
      get
      {
        if (this.byteArrLastInsertedToken == null) return null;

        MemoryStream memStream;
        BinaryFormatter binFormatter = new BinaryFormatter();
        binFormatter.Binder = new JournalTokenBinder();

        memStream = new MemoryStream(this.byteArrLastInsertedToken);

        try
        {
          return (IJournalToken)binFormatter.Deserialize(memStream);
        }
        finally
        {
          memStream.Close();
        }
      }

      set
      {
        BinaryFormatter binFormatter = new BinaryFormatter();
        MemoryStream memStream = new MemoryStream();

        try
        {
          binFormatter.Serialize(memStream, value);
        }
        finally
        {
          memStream.Close();
        }
		  
        this.byteArrLastInsertedToken = memStream.ToArray();
      }
	}
    
    public byte[] LastInsertedTokenSerializable
    {
      get { return this.byteArrLastInsertedToken; }
      set
      {
        this.byteArrLastInsertedToken = value;
      }
    }

    public string BackOfficeAdapterName
    {
      get { return this.backOfficeAdapterName; }
      set
      {
        this.backOfficeAdapterName = value;
      }
    }

    public string FrontOfficeAdapterName
    {
      get { return this.frontOfficeAdapterName; }
      set
      {
        this.frontOfficeAdapterName = value;
      }
    }

    public string Transformation
    {
      get { return this.transformation; }
      set
      {
        this.transformation = value;
      }
    }

    #endregion

    /// <summary>
    /// Type.GetType gets the combined "typeName, assemblyName" string. It returns null for an
    /// unknown type, and that case throws just as a non-token type does.
    /// </summary>
    private sealed class JournalTokenBinder : SerializationBinder
    {
      public override Type BindToType(string assemblyName, string typeName)
      {
        Type type = Type.GetType(typeName + ", " + assemblyName);

        if (type == null || !typeof(IJournalToken).IsAssignableFrom(type))
        {
          throw new SerializationException(typeName + " is not a journal token.");
        }

        return type;
      }
    }
  }
}
