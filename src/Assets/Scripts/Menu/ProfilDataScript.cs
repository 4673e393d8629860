/*
 * Holds five player profiles in parallel arrays indexed 1 to 5, with slot 0 unused. They are kept
 * in a text file under save, one value a line. Awake loads the file, or resets to defaults where
 * it is missing. Write_Profile stores the arrays in the same order in which Read_Profile reads
 * them.
 */
using System.IO;
using UnityEngine;

// Die fuenf Spielerprofile: Name, Spielstand (geloeste Missionen), Trucks, Konto, Finale und Tankstand je Truck.
// Gespeichert in save/profile.dat, ein Wert pro Zeile, Index 1..5 wie bei den Aufrufern.
[System.Serializable()]
public class ProfilDataScript : MonoBehaviour {
	public int akt_profil = 1;
	public string[] profil_name = new string[6];
	public int[] profil_status = new int[6];
	public int[] profil_truck = new int[6];
	public int[] profil_konto = new int[6];
	public int[] profil_finale = new int[6];
	public int[] profil_tank1 = new int[6];
	public int[] profil_tank2 = new int[6];
	public int[] profil_tank3 = new int[6];
	public int[] profil_tank4 = new int[6];
	public int[] profil_tank5 = new int[6];

	private string profil_pfad = "save/profile.dat";

	public void Awake () {
		Read_Profile();
	}

	/// <summary>
	/// This order is the order of the lines that follow each profile's name, so reading and writing
	/// stay in step only while both go through this list. A profile takes ten lines and the whole
	/// file 51.
	/// </summary>
	int[][] Werte () {
		return new int[][] { profil_status, profil_truck, profil_konto, profil_finale, profil_tank1, profil_tank2, profil_tank3, profil_tank4, profil_tank5 };
	}

	// Neues Spiel: ein Truck, nichts geloest, leeres Konto, volle Tanks
	public void Reset_Profile () {
		akt_profil = 1;
		for(int i = 1; i <= 5; i++){
			profil_name[i] = "Profil " + i;
			profil_status[i] = 0;
			profil_truck[i] = 1;
			profil_konto[i] = 0;
			profil_finale[i] = 0;
			profil_tank1[i] = profil_tank2[i] = profil_tank3[i] = profil_tank4[i] = profil_tank5[i] = 100;
		}
	}

	public void Read_Profile () {
		if(!File.Exists(profil_pfad)){
			Reset_Profile();
			return;
		}
		StreamReader datei_reader = new StreamReader(profil_pfad);
		// A missing or non-numeric line makes int.Parse throw, leaving the arrays partly read.
		akt_profil = int.Parse(datei_reader.ReadLine());
		for(int i = 1; i <= 5; i++){
			profil_name[i] = datei_reader.ReadLine();
			foreach(int[] werte in Werte()) werte[i] = int.Parse(datei_reader.ReadLine());
		}
		datei_reader.Close();
	}

	public void Write_Profile () {
		Directory.CreateDirectory("save");
		StreamWriter datei_writer = new StreamWriter(profil_pfad);
		datei_writer.WriteLine(akt_profil);
		for(int i = 1; i <= 5; i++){
			datei_writer.WriteLine(profil_name[i]);
			foreach(int[] werte in Werte()) datei_writer.WriteLine(werte[i]);
		}
		datei_writer.Close();
	}
}
