/*
 * Loads a per-language CSV from Resources into an id-to-text dictionary. Read must be called
 * before lookups return translations. getTextById falls back to the id itself when no entry
 * exists.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Linq;

public class Locale : Singleton<Locale> {    
    public Dictionary<string, string> dictionary = new Dictionary<string, string>();
    
    private void SplitCsvGrid(string csvText) {
        var lines = csvText.Split('\n');   
        
        for(int i = 0; i < lines.Length ; i++) {
            
            var rowValues = SplitCsvLine(lines[i]);

            // Rows with fewer than two fields, such as blank lines, are skipped, and columns after
            // the second are ignored.
            if (rowValues.Length < 2) {
                continue;
            }

            // Dictionary.Add throws on a repeated key, so each id must appear only once per file.
            dictionary.Add(rowValues[0],rowValues[1]);          
        }
    }

     private string[] SplitCsvLine(string line) {
        // Each match is one field, which is either empty, quoted (doubled quotes allowed inside),
        // or unquoted up to a comma or line break; the quoted form is captured without its outer
        // quotes.
        string pattern = @"(((?<x>(?=[,\r\n]+))|""(?<x>([^""]|"""")+)""|(?<x>[^,\r\n]+)),?)";
        var  mc = Regex.Matches(line, pattern,RegexOptions.ExplicitCapture);

        return (from Match match in mc select match.Groups[1].Value).ToArray();
    }

	public void Read(string language) {	
		// Clearing first keeps the entries of a previous language out of the new lookup.
		dictionary.Clear ();

		TextAsset txtAsset = Resources.Load ("Locales/" + language ) as TextAsset;

		SplitCsvGrid (txtAsset.text);
	}
    
    public string getTextById(string id) {
        if ( dictionary.ContainsKey(id) ) {
            return dictionary[ id ];            
        }
        
        // An unknown id comes back unchanged, so missing translations show their raw key.
        return id;
    }
};
