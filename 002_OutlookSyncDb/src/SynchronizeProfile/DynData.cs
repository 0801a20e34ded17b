/*
 * Settings and helper types for synchronization profiles: a body template generator, a text
 * substitution that keeps its value only in encrypted form, EWS connection properties and
 * renamable display fields. OemFields is a list of name/value pairs addressed by name, in which
 * values whose names end in "Password" are stored encrypted. It exposes OemType and Version
 * through its string indexer, can convert itself to a Wice or Wice2 specialization, and replaces
 * %Name% placeholders in text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using System.Data.SqlServerCe;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

using System.Drawing.Design;
using System.ComponentModel;
using TelteZa.Shared;
using DevExpress.XtraEditors;
using DevExpress.LookAndFeel;
using System.Windows.Forms;
using System.Data.OleDb;
using FirebirdSql.Data.FirebirdClient;
using MySql.Data.MySqlClient;
using System.Runtime.CompilerServices;
using DevExpress.XtraScheduler;
using Fbk = FirebirdSql.Data.FirebirdClient;
using Microsoft.Exchange.WebServices.Data;

using TelteZa;
using OutlookSyncDb;
using OutlookSyncDb.Common;

namespace OutlookSyncDb.SynchronizeProfile
{
	public class BodyFieldSettings
	{
		public const int BodyFieldMaxCount = 20;
		/// <summary>
		/// Builds one line per field from 1 to BodyFieldMaxCount: with 20 the text is "Feld 1:
		/// #1#", then "\r\nFeld 2: #2#", and so on up to "Feld 20: #20#".
		/// </summary>
		public BodyFieldSettings()
		{
			string tempText = "Feld 1: #1#";
			for(int i = 2; i <= BodyFieldMaxCount; i++)
				tempText += String.Format("\r\nFeld {0}: #{1}#", i, i);
			TemplateText = tempText;
		}
		public string TemplateText { get; set; }
		public bool WriteOnly { get; set; }
		public bool UseHtmlBody { get; set; }
	}



public class EncryptedTextSubstitution : TextSubstitution
{
	string connectionCryptoKey = "CRYPTO_KEY_PLACEHOLDER";


	public EncryptedTextSubstitution()
	{
		ValueChangeIsCritical = false;
	}

	public string ValueEncrypted { get; set; }

	/// <summary>
	/// Only ValueEncrypted holds state. Reading decrypts it each time, and writing encrypts it,
	/// storing null as an encrypted empty string.
	/// </summary>
	public override string Value
	{
		get 
		{
			return TelteZa.Shared.Serializer.Decrypt(ValueEncrypted, connectionCryptoKey);
		}
		set
		{
			ValueEncrypted = TelteZa.Shared.Serializer.Encrypt(value ?? string.Empty, connectionCryptoKey);
		}
	}

	/// <summary>
	/// Returning false makes serializers that honour the ShouldSerialize pattern skip the plain
	/// Value, so only ValueEncrypted is written.
	/// </summary>
	public override bool ShouldSerializeValue()
	{
		return false;
	}



	public override string DisplayValue
	{
		get
		{
			return "*";
		}
	}


}




	public class EwsConnectionAutodiscoverProperties
	{
		public string EwsServiceUrl { get; set; }
		public string EwsAutodiscoverEmailAddress { get; set; }
		public string EwsUsername { get; set; }
		public string EwsDomain { get; set; }
		public string EwsPassword { get; set; }
		public ExchangeVersion EwsServerVersion { get; set; }
		public OutlookSyncDb.Common.SslCheckMethod SslMethod { get; set; }
	}

	public class MgtDynDataField
	{
		string _DisplayName;
		public MgtDynDataField()
		{
			Visible = true;
		}

		public MgtDynDataField(string originalName)
		{
			OriginalName = originalName;
			_DisplayName = originalName;
			Visible = true;
		}
		public string OriginalName { get; set; }
		/// <summary>
		/// Null or empty names throw ArgumentNullException. The parameterless constructor leaves
		/// the name null until it is set.
		/// </summary>
		public string DisplayName 
		{
			get
			{ 
				return _DisplayName; 
			}
			set
			{
				if (String.IsNullOrEmpty(value))
					throw new ArgumentNullException();
				_DisplayName = value;
			}
		}
		public bool Visible { get; set; }

	}


	public class OemFields : System.Collections.Generic.List<OemField>
{
	public const int CurrentWiceVersion = 4;
	private string passwordCryptoKey = "CRYPTO_KEY_PLACEHOLDER";


	public OemFields(IEnumerable<OemField> collection) : base(collection)
	{
	}

	public OemFields()
		: base()
	{
	}

	/// <summary>
	/// The indexer and GetSubstitutedText both use this test to decide which values are stored
	/// encrypted.
	/// </summary>
	private bool isEncrypted(string name)
	{
		return name.EndsWith("Password");
	}

	/// <summary>
	/// Parsed from the "OemType" entry; a missing entry or unparseable text gives Default.
	/// </summary>
	[System.Xml.Serialization.XmlIgnore()]
  public OutlookSyncDb.Oem.OemFieldsType OemType
{
	get
	{
		OutlookSyncDb.Oem.OemFieldsType retVal;
		if (Enum.TryParse<OutlookSyncDb.Oem.OemFieldsType>(this["OemType"], out retVal))
			return retVal;
		else
			return OutlookSyncDb.Oem.OemFieldsType.Default;
	}
		private set
		{
			this["OemType"] = String.Format("{0}", value);
		}
	}
	
	/// <summary>
	/// Read from the "Version" entry; missing or non-numeric text gives 0.
	/// </summary>
	[System.Xml.Serialization.XmlIgnore()]
	public int Version
	{
		get
		{
			int retVal;
			if (int.TryParse(this["Version"], out retVal))
				return retVal;
			else
				return 0;
		}
		set
		{
			this["Version"] = String.Format("{0}", value);
		}
	}	

	/// <summary>
	/// For Wice and Wice2 this returns a new wrapper built from this list, with a null Password
	/// replaced by an empty one; for Wice it also sets Version to CurrentWiceVersion. Any other
	/// type returns this list itself. The type is then written into the result's "OemType" entry,
	/// and the cast uses as, so a non-matching T gives null.
	/// </summary>
	public T GetSpezialized<T>(OutlookSyncDb.Oem.OemFieldsType type) where T : OemFields
	{
		OemFields retVal = this;
		switch (type)
		{
			case OutlookSyncDb.Oem.OemFieldsType.Wice:
				retVal = new OutlookSyncDb.Oem.Wice.WiceFields(this);
				if ((retVal as OutlookSyncDb.Oem.Wice.WiceFields).Password == null)
					(retVal as OutlookSyncDb.Oem.Wice.WiceFields).Password = String.Empty;
				retVal.Version = CurrentWiceVersion;
				break;
			case OutlookSyncDb.Oem.OemFieldsType.Wice2:
				retVal = new OutlookSyncDb.Oem.Wice.Wice2Fields(this);
				if ((retVal as OutlookSyncDb.Oem.Wice.Wice2Fields).Password == null)
					(retVal as OutlookSyncDb.Oem.Wice.Wice2Fields).Password = String.Empty;
				break;
		}
		retVal.OemType = type;
		return retVal as T;
	}

	public T GetSpezialized<T>() where T : OemFields
	{
		return GetSpezialized<T>(this.OemType);
	}



	/// <summary>
	/// Fields A=1 and B=2 give "%A% = 1, %B% = 2". The trailing separator is cut off, and an empty
	/// list gives an empty string.
	/// </summary>
	public override string ToString()
	{
		string retVal = String.Empty;
		foreach(OemField f in this)
		{
			retVal += String.Format("{0} = {1}, ", f.PlaceholderText, f.Value);
		}
		if (retVal.EndsWith(", "))
			retVal = retVal.Substring(0, retVal.Length-2);
		return retVal;
	}



	/// <summary>
	/// Replaces each %Name% in list order, decrypting Password fields first. Null text returns
	/// null.
	/// </summary>
	public string GetSubstitutedText(string text)
	{
		if (text == null)
			return null;
		foreach (OemField f in this)
		{
			if (isEncrypted(f.Name))
				text = text.Replace(f.PlaceholderText, TelteZa.Shared.Serializer.Decrypt(f.Value, passwordCryptoKey));
			else
			text = text.Replace(f.PlaceholderText, f.Value);
		}
		return text;
	}



	/// <summary>
	/// Only the first field with a matching name is read or written. A missing name reads as null.
	/// </summary>
	public string this[string name]
	{
		get
		{
			var d = this.FirstOrDefault(x => x.Name == name);
			if (d != null)
			{
				if (isEncrypted(name))
					return TelteZa.Shared.Serializer.Decrypt(d.Value, passwordCryptoKey);
				else
					return d.Value;
			}
			return null;
		}
		// Assigning to a missing name appends an empty field and then recurses, so the second pass
		// finds that field and encrypts the value if the name requires it.
		set
		{
			var d = this.FirstOrDefault(x => x.Name == name);
			if (d != null)
			{
				if (isEncrypted(name))
					d.Value = TelteZa.Shared.Serializer.Encrypt(value, passwordCryptoKey);
				else
				d.Value = value;
			}
			else
				{ this.Add(new OemField { Name = name }); this[name] = value; }
		}
	}
}

	public class OemField
	{
		public string Name { get; set; }
		public string Value { get; set; }
		/// <summary>
		/// For example, Name "User" gives "%User%", the token GetSubstitutedText replaces.
		/// </summary>
		public string PlaceholderText
		{
			get
			{
				return String.Format("%{0}%", Name);
			}
		}
	}



	public class SyncInfo
	{
		public SyncInfo()
		{

		}
		public DateTime? LastSyncDate { get; set; }
		public TimeSpan? LastSyncDuration { get; set; }
		public SyncResult LastSyncResult { get; set; }
		public Guid ProfileId{ get; set; }
	}
}
