 using UnityEngine;
 using System.Collections.Generic;
 using System;
 
 public class LanguageSystem : MonoBehaviour {
 
	private List <string> Languages = new List<string>();
	private List <string> Lines = new List<string>();
	private List <int> Ranking = new List<int>();
  	private string LangSystemPath ="LanguageSystem";
  
  	private string[] LinesS;
  	private int d1,d2;
  	private string NewWord;
 	private string availableLang;
 	private static int WordCount=34; 
 
 
		void Awake()
  {
   
   TextAsset textAsset = (TextAsset)Resources.Load(LangSystemPath);
   LinesS = textAsset.text.Split('\n');
   foreach (string s in LinesS)
   {
    Lines.Add(s.ToString());
   }
   
   
   String input = textAsset.text;
   // Matches two or three characters between angle brackets. Tag order in the file gives each
   // language its index.
   String pattern = "<..?.>";
   System.Text.RegularExpressions.Regex myReg = new System.Text.RegularExpressions.Regex(pattern);
   System.Text.RegularExpressions.MatchCollection mc= myReg.Matches(input);
   foreach (System.Text.RegularExpressions.Match ma in mc)
   {
    string ii = ma.Value;
    ii =ii.Replace("<",string.Empty);
    ii =ii.Replace(">",string.Empty);
    Languages.Add(ii.ToString());
   }
   
   
   
   for (int l=0; l<Languages.Count; l++)
   {
   foreach (string item in Lines)
   {
        if (item.Contains("<"+ Languages[l] + ">"))
   {
    Ranking.Add(Lines.IndexOf(item));
   }
   
   }
   
   
   

   }
   
       Init();
 }
 
  
  
  
  
  void Init()
  {
 
    // If the saved language matches no tag, d1 and d2 keep their old values. At start both are 0,
    // no line qualifies, and takeData returns the last word found, or null.
    availableLang = PlayerPrefs.GetString("selectedLang");
   
   foreach (String l in Languages)
   {
    if(l==availableLang)
    {
     
     
     // Each language block spans WordCount+2 = 36 lines. For index 1, d1 = 36 and d2 = 71, and
     // only lines strictly between them are read.
     d1 = Languages.IndexOf(l)*(WordCount+2);
     d2 = d1+(WordCount + 1);
    }   
   } 
  

  }
  
  
  
  
  
  
  
  public string takeData (string word)
  {
   Init();
   foreach (string item in Lines)
   {
    if (item.Contains("["+ word + "]"))
    {
     CalculateData(word);
    }
   }
   return NewWord;
  }
  
  
  
  
  
  void CalculateData(string value)
  {
   foreach (string item in Lines)
   {
    
    if (item.Contains("["+value+"]"))
    {
     int LineNo = Lines.IndexOf(item);
    if(LineNo > d1 && LineNo < d2)
    {
     string y = Lines[LineNo];
     // The word is the text between the first and last double quote on the line.
     string y2 = y.Substring(y.IndexOf("\"") + 1,y.LastIndexOf("\"")-y.IndexOf("\"")-1);
     NewWord = y2;
    }
  }
  
  }
  
  
  
  
 }
 
} 
