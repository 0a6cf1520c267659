/*
 * Shows, in a read-only text box, the arguments respondents gave for one question. The constructor
 * fills the box once: one DBfunctions instance opens the connection, reads the question's type,
 * adds text in the layout for that type, and closes the connection at the end. Each query passes
 * its values as ? parameters.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace CommunityPlugin.Fenster
{
	public partial class Argumente : Form
	{
		public Argumente(int frageID)
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
			
			fuelle_argumenteBox(frageID);
		
		}
		
		private void fuelle_argumenteBox(int frageID)
		{
			DBfunctions functions = new DBfunctions();
			functions.DBconnect();
			
			// The typ column picks the layout: verbal and numerisch list every answer, skala and
			// gom group arguments by scale value, and kategorie groups them by answer. Any other
			// type leaves the box empty.
			DataTable frageArt = functions.DBlesen("SELECT verweis, typ FROM delphifrage WHERE ID=?", frageID);
			
			// verbale und numerische Fragen
			if (Convert.ToString(frageArt.Rows[0]["typ"]) == "verbal" || Convert.ToString(frageArt.Rows[0]["typ"]) == "numerisch") {
				
				DataTable welcheMeinungen = functions.DBlesen("SELECT wahl, argument FROM delphiuserantwort WHERE frageID=?", frageID);
				
				foreach (DataRow antwort_row in welcheMeinungen.Rows) {
					argrichTextBox.Text += "Meinung: " + antwort_row["wahl"] + "\n";
					// Convert.ToString turns DBNull into an empty string, so a missing argument
					// prints only the opinion line.
					if (!string.IsNullOrEmpty(Convert.ToString(antwort_row["argument"]))) {
						argrichTextBox.Text += "Argument: " + antwort_row["argument"] + "\n";
					}
					argrichTextBox.Text += "---------------------\n\n";
				}
				
				// Skala- und GOM Fragen
			} else if (Convert.ToString(frageArt.Rows[0]["typ"]) == "skala" || Convert.ToString(frageArt.Rows[0]["typ"]) == "gom") {
				
				// von and bis are both inclusive, so a scale from 1 to 5 gives five sections, each
				// with its own query.
				DataTable skala = functions.DBlesen("SELECT von, bis FROM delphiskala WHERE ID=?", frageArt.Rows[0]["verweis"]);
				
				/*
				 * for-Schleife realisiert, dass zuerst in den Argumenten gesucht wird, welche die Befragten
				 * für die Wahl der 1 abgegeben haben, danach bei der 2 , ..., n.
				 */
				for (int wahl = Convert.ToInt32(skala.Rows[0]["von"]);
				     wahl <= Convert.ToInt32(skala.Rows[0]["bis"]); wahl++) {
					argrichTextBox.Text += "Argumente für " + wahl +"\n\n";
					DataTable argument = functions.DBlesen("SELECT argument FROM delphiuserantwort WHERE frageID=? AND wahl=?", frageID, wahl);
					
					foreach (DataRow row in argument.Rows) {
						if (!string.IsNullOrEmpty(Convert.ToString(row["argument"]))) {
							argrichTextBox.Text += row["argument"] + "\n\n";
						}
					}
					argrichTextBox.Text += "-------------------------\n\n";
				}
			
				// Kategoriefrage
			} else if (Convert.ToString(frageArt.Rows[0]["typ"]) == "kategorie") {
				
				DataTable argumente = functions.DBlesen("SELECT text, ID FROM delphiantwort WHERE frageID=?", frageID);
				
				foreach (DataRow row in argumente.Rows) {
					argrichTextBox.Text += "Argumente für " + row["text"] + "\n\n";
					// For category questions, wahl is matched against the answer's ID from
					// delphiantwort.
					DataTable argument = functions.DBlesen("SELECT argument FROM delphiuserantwort WHERE frageID=? AND wahl=?", frageID, row["ID"]);
					
					foreach (DataRow zeile in argument.Rows) {
						if (!string.IsNullOrEmpty(Convert.ToString(zeile["argument"]))) {
							argrichTextBox.Text += zeile["argument"] + "\n\n";
						}
					}
					argrichTextBox.Text += "-------------------------\n\n";
				}
			}
			
			// Closes the connection that DBconnect opened at the start of this method.
			functions.DBclose();
		}
	}
}
