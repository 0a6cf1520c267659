#region Using directives
using System;
using System.Data;
using System.Data.Odbc;
	
#endregion

namespace CommunityPlugin
{
	/// <summary>
	/// Wraps one ODBC connection for the plugin. Every read swallows its errors, so a failed query
	/// gives an empty table rather than an exception.
	/// </summary>
	internal class DBfunctions
	{
		private OdbcConnection verbindung;
		
		public DBfunctions()
		{
			verbindung = new OdbcConnection();
		}
		
		/// <summary>
		/// Checks the connection by inserting a row into modell and deleting it again. True means
		/// both statements ran, false means any step threw.
		/// </summary>
		public bool teste_verbindung()
		{

			try
			{
				DBconnect();
				OdbcCommand befehl = verbindung.CreateCommand();
				befehl.CommandText = "INSERT INTO modell (name) VALUES ('TEST')";
				befehl.ExecuteNonQuery();
				//die ID des vorher eingegebenen Datensatzes wird ausgelesen
				int tempID = Convert.ToInt32(this.DBlesen("SELECT LAST_INSERT_ID()").Rows[0][0]);
				//der Datensatz wird wieder gelöscht
				befehl.CommandText = "DELETE FROM modell WHERE ID=?";
				// ODBC binds parameters by position, so the "?" name is only a label.
				befehl.Parameters.AddWithValue("?", tempID);
				befehl.ExecuteNonQuery();
				// This is only reached on success. After an exception the connection stays open
				// until the next DBclose.
				DBclose();
			}
			catch
			{
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// öffnet eine neue Verbindung zur DB, sofern zurzeit noch keine offen ist
		/// </summary>
		public void DBconnect()
		{
			// Calling this again while the connection is open does nothing. A failed open is
			// swallowed and leaves the state closed.
			if (verbindung.State != ConnectionState.Open)
			{
				try
				{
					GlobalData data = GlobalData.Instance();
					verbindung.ConnectionString = data.GetConnectionString(); 
					verbindung.Open();
				}
				catch
				{
				}
			}
		}
		
		/// <summary>
		/// schließt die DB-Verbindung
		/// </summary>
		public void DBclose()
		{
			if (verbindung.State == ConnectionState.Open)
			{
				verbindung.Close();
			}
		}
		/// <summary>
		/// liest Daten aus der übergebenen SQL-Abfrage und übergibt sie in einer DataTable
		/// </summary>
		/// <param name="befehl"></param>
		/// <returns></returns>
		public DataTable DBlesen (string befehl) 
		{
			DataTable datensatz = new DataTable();
			//falls die Verbindung nicht offen ist --> verbindung zur DB öffnen
			if (verbindung.State != ConnectionState.Open) 
			{
				DBconnect();	
			} 
			//SQL-Abfrage ausführen

			try {

				// If DBconnect failed, this throws, the catch swallows it, and an empty table
				// comes back.
				OdbcCommand sqlbefehl = verbindung.CreateCommand();
				sqlbefehl.CommandText = befehl;
				OdbcDataAdapter datenanbindung = new OdbcDataAdapter(sqlbefehl);
				datenanbindung.Fill(datensatz);

			} catch {

			}
			
			return datensatz;
		}
		
		/// <summary>
		/// liest Daten aus der übergebenen SQL-Abfrage mit Parametern (Platzhalter ?) und übergibt sie in einer DataTable
		/// </summary>
		/// <param name="befehl"></param>
		/// <param name="parameter"></param>
		/// <returns></returns>
		public DataTable DBlesen (string befehl, params object[] parameter) 
		{
			DataTable datensatz = new DataTable();
			//falls die Verbindung nicht offen ist --> verbindung zur DB öffnen
			if (verbindung.State != ConnectionState.Open) 
			{
				DBconnect();	
			} 
			//SQL-Abfrage ausführen

			try {

				OdbcCommand sqlbefehl = verbindung.CreateCommand();
				sqlbefehl.CommandText = befehl;
				// Parameters are added in the order given and must match the order of the ?
				// placeholders. A null value is sent as DBNull.
				if (parameter != null) {
					foreach (object wert in parameter) {
						sqlbefehl.Parameters.AddWithValue("?", wert ?? DBNull.Value);
					}
				}
				OdbcDataAdapter datenanbindung = new OdbcDataAdapter(sqlbefehl);
				datenanbindung.Fill(datensatz);

			} catch {

			}
			
			return datensatz;
		}
		
		/// <summary>
		/// führt eine INSERT- oder UPDATE-Abfrage aus
		/// </summary>
		/// <param name="befehl"></param>
		/// <returns></returns>
		public bool DBschreiben (string befehl) 
		{
			//falls die Verbindung offen ist --> Abfrage ausführen
			if (verbindung.State == ConnectionState.Open) 
			{
				try {
					// Unlike DBlesen, this never opens the connection itself and returns false if
					// it is closed.
					OdbcCommand sqlbefehl = verbindung.CreateCommand();
					sqlbefehl.CommandText = befehl;
					sqlbefehl.ExecuteNonQuery();
				} catch {
					return false;
				}
			} else {
				return false;
			}
			return true;
		}
	}
}
