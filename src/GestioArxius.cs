/*
 * Keeps a thirty-line text file of per-level star records in a writable folder chosen per
 * platform. Reads return a fixed thirty-entry array and create the file with zeroed records when
 * it is missing. ReplaceLine changes one line by reading every line, substituting one, and
 * rewriting the whole file through writeStringToFile.
 */
using UnityEngine;
using System.IO;

public class GestioArxius: MonoBehaviour{

     public static void writeStringToFile(string[] str, string filename) {
         string path = pathForDocumentsFile(filename);
         // FileMode.Create truncates an existing file, so the array passed in becomes the entire
         // content, and null entries are written as empty lines.
         FileStream fileStream = new FileStream(path, FileMode.Create, FileAccess.Write);

         StreamWriter writer = new StreamWriter(fileStream);
         for(int i=0;i<str.Length;i++){
             writer.WriteLine(str[i]);
         }
         writer.Close();
 
         fileStream.Close();
     }
     private static string[] CreateFile(string filename) {
         string[] levels= new string[30];
         string path = pathForDocumentsFile(filename);
         FileStream fileStream = new FileStream(path, FileMode.Create, FileAccess.Write);
 
         StreamWriter writer = new StreamWriter(fileStream);
         for (int i =1 ; i<31 ;i++){
        	 // Each record looks like "level 4 :0 ", and readers parse the text after the colon as
        	 // the star count.
        	 levels[i-1]="level "+i+" :0 ";
         	writer.WriteLine(levels[i-1]);
         } 
         writer.Close();
         fileStream.Close();
         return levels;
     }

	
	
     public static string[] readStringFromFile(string filename) {
		string[] levels= new string[30];
         string path = pathForDocumentsFile(filename);
         
		if(File.Exists(path)){
         FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read);
 
         StreamReader reader = new StreamReader(fileStream);
         string lvl=reader.ReadLine();
         // If the file has fewer than thirty lines, the trailing entries stay null, and lines
         // beyond thirty are ignored.
         for(int i=0;lvl!=null && i<30;i++){
			levels[i]=lvl;
            lvl = reader.ReadLine();
         }
         reader.Close();
         fileStream.Close();
		}
		else{ 
			levels= CreateFile(filename);
	    }
		return levels;
     }
	
	public static void ReplaceLine(string replace,int line,string filename){
		string[] levels= new string[30];
		string path = pathForDocumentsFile(filename);
		if(!File.Exists(path)){
			CreateFile(filename);
		}
		if(File.Exists(path)){
		 FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.ReadWrite);
		
		 StreamReader reader = new StreamReader(fileStream);
		 string lvl=reader.ReadLine();
		 for(int i=0;lvl!=null && i<30;i++){
			// line is a zero-based index, and if no line read has that index, the file is
			// rewritten unchanged.
			if(i==line){
				levels[i]=replace;
		       	lvl = reader.ReadLine();
			}
			else{
				levels[i]=lvl;
				lvl = reader.ReadLine();
			}
		 }
		 reader.Close();
		 fileStream.Close();
			}
			// A missing file was created above with every level at zero stars.
			writeStringToFile(levels, filename);
	}

    public static string pathForDocumentsFile(string filename) {
	 
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			
			// Drops the last five characters of dataPath, then its final path segment, and places
			// the file in a Documents folder there.
			string path = Application.dataPath.Substring(0, Application.dataPath.Length - 5);
			
			path = path.Substring(0, path.LastIndexOf('/'));
			
			return Path.Combine(Path.Combine(path, "Documents" ), filename);
			
		}else if (Application.platform == RuntimePlatform.Android) {
			
			string path = Application.persistentDataPath;
			
			// The file goes in the parent folder of persistentDataPath, just as the fallback
			// branch uses the parent folder of dataPath.
			path = path.Substring(0, path.LastIndexOf('/')); 
			
			return Path.Combine (path, filename);
		} else {
			
			string path = Application.dataPath;
			
			path = path.Substring(0, path.LastIndexOf('/'));

			return Path.Combine(path, filename);
		}
	}

}
