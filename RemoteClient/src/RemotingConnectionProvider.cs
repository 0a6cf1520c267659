/*
 * Reads remoting settings from an INI-style configuration file at construction, into one
 * dictionary per section: base remoting, authentication channel, binary formatter, TCP channel and
 * HTTP channel. CreateConnection reads the caching flag from the base settings. It passes that
 * flag, the port, channel and principal, and this provider itself to each new RemotingConnection.
 * The TCP and HTTP property getters stamp a fresh GUID-based channel name on every read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Http;
using RemoteObjects;
using RemoteObjects.Connection;
using Win32;
using Security;

namespace RemoteClient
{
	public class RemotingConnectionProvider
	{
		private string _configurationFile;
		private IDictionary _baseRemotingProperties;
		private IDictionary _authenticationClientChannelProperties;
		private IDictionary _binaryClientFormatterProperties;
		private IDictionary _tcpClientChannelProperties;
		private IDictionary _httpClientChannelProperties;


		/// <summary>
		/// The file is read only here, so later edits to it take effect only in a new provider.
		/// </summary>
		public RemotingConnectionProvider(string configurationFile)
		{
			// error
			if(configurationFile == null)
				throw new ArgumentNullException();
			// ok
			else
				_configurationFile = configurationFile;

			// load all remoting configuration
			_baseRemotingProperties = LoadBaseRemotingProperties();
			_authenticationClientChannelProperties = LoadAuthenticationClientChannelProperties();
			_binaryClientFormatterProperties = LoadBinaryClientFormatterProperties();
			_tcpClientChannelProperties = LoadTcpClientChannelProperties();
            _httpClientChannelProperties = LoadHttpClientChannelProperties();
		}

		public IRemotingConnection CreateConnection(int port,RemotingChannel channel,ref H2Principal prinicpal)
		{
			// read base remoting properties
			bool cachingEnabled = System.Convert.ToBoolean(_baseRemotingProperties["cachingEnabled"]);

			return new RemotingConnection(port, channel, ref prinicpal, cachingEnabled, this);
		}

		#region Properties
		public IDictionary BaseRemotingProperties
		{
            get
            {
				if (_baseRemotingProperties== null)
					_baseRemotingProperties = new Hashtable();

				return _baseRemotingProperties; 
			}
		}

		public IDictionary AuthenticationClientChannelProperties 
		{ 
			get 
			{
				if (_authenticationClientChannelProperties== null)
					_authenticationClientChannelProperties = new Hashtable();

				return _authenticationClientChannelProperties; 
			}
		}

		public IDictionary BinaryClientFormatterProperties
		{
			get
			{
				if (_binaryClientFormatterProperties== null)
					_binaryClientFormatterProperties = new Hashtable();

				return _binaryClientFormatterProperties; 
			}
		}

		public IDictionary TcpClientChannelProperties
		{
			get
			{
				if (_tcpClientChannelProperties== null)
					_tcpClientChannelProperties = new Hashtable();

				// The same dictionary is returned each time, so a caller holding it sees its name
				// replaced whenever anyone reads this property again.
				_tcpClientChannelProperties["name"] = "H2Tcp_" + Guid.NewGuid();
				return _tcpClientChannelProperties; 
			}
		}

                public IDictionary HttpClientChannelProperties
		{
			get
			{
				if (_httpClientChannelProperties== null)
					_httpClientChannelProperties = new Hashtable();

				_httpClientChannelProperties["name"] = "H2Http_" + Guid.NewGuid();
				return _httpClientChannelProperties; 
			}
		}
		#endregion

		/// <summary>
		/// Every key in the section is copied as a string, with "" as the fallback value passed to
		/// GetKeyValue. An empty section name yields an empty dictionary. A new IniFile is created
		/// on each call.
		/// </summary>
		private IDictionary LoadRemotingPropertiesFromConfigFile(string section)
		{
			// create ini file
			IniFile inifile = new IniFile(_configurationFile);

			// create hashtable
			IDictionary dictionary = new Hashtable();

			// no section found? -> ok
			if (string.IsNullOrEmpty(section))
				return dictionary;

			string[] keys = inifile.GetAllSectionKeys(section);

			foreach (string key in keys)
				dictionary[key] = inifile.GetKeyValue(section, key, "");

			return dictionary;
		}

		private IDictionary LoadBaseRemotingProperties()
		{
			IDictionary dictionary = LoadRemotingPropertiesFromConfigFile("BaseRemoting");	

			// add a default uri
			string remoteString = (dictionary["remoteUrl"] as string);

			// Example: with no remoteUrl key, or an empty one, remoteUrl becomes
			// "ServiceLayer.rem".
			if (string.IsNullOrEmpty(remoteString))
				dictionary["remoteUrl"] = "ServiceLayer.rem";

			// enable caching as default
		    string cachingEnabled = (dictionary["cachingEnabled"] as string);

			// A missing or empty value is stored as a boolean true, not a string. The conversion
			// in CreateConnection handles either form.
			if (string.IsNullOrEmpty(cachingEnabled))
				dictionary["cachingEnabled"] = true;

			return dictionary;
		}

		private IDictionary LoadAuthenticationClientChannelProperties()
		{
			IDictionary dictionary = LoadRemotingPropertiesFromConfigFile("AuthenticationClientChannel");			
			return dictionary;
		}

		private IDictionary LoadBinaryClientFormatterProperties()
		{
			IDictionary dictionary = LoadRemotingPropertiesFromConfigFile("BinaryClientFormatter");
			return dictionary;
		}

		private IDictionary LoadTcpClientChannelProperties()
		{
			IDictionary dictionary = LoadRemotingPropertiesFromConfigFile("TcpClientChannel");
			return dictionary;
		}

                private IDictionary LoadHttpClientChannelProperties()
		{
			IDictionary dictionary = LoadRemotingPropertiesFromConfigFile("HttpClientChannel");
			return dictionary;
		}

	}
}
