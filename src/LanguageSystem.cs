 using UnityEngine;
 using System.Collections.Generic;
 using System;
 using System.Text.RegularExpressions;
 
 public class LanguageSystem : MonoBehaviour {
 
	private List <string> Languages = new List<string>();
	private List <string> Lines = new List<string>();
	private List <int> LanguageStarts = new List<int>();
  	private string LangSystemPath ="LanguageSystem";
  
  	private int blockStart,blockEnd;
  	private string NewWord;
 	private string selectedLang;
 	private static int WordCount=34; 
 
 
		void Awake()
  {
   
   TextAsset textAsset = (TextAsset)Resources.Load(LangSystemPath);
   foreach (string s in textAsset.text.Split('\n'))
   {
    Lines.Add(s);
   }
   
   
   // Matches two or three characters between angle brackets. Tag order in the file gives each
   // language its index.
   String pattern = "<..?.>";
   Regex tagRegex = new Regex(pattern);
   MatchCollection matches = tagRegex.Matches(textAsset.text);
   foreach (Match match in matches)
   {
    string tag = match.Value;
    tag =tag.Replace("<",string.Empty);
    tag =tag.Replace(">",string.Empty);
    Languages.Add(tag);
   }
   
   
   
   for (int l=0; l<Languages.Count; l++)
   {
   foreach (string item in Lines)
   {
        if (item.Contains("<"+ Languages[l] + ">"))
   {
    LanguageStarts.Add(Lines.IndexOf(item));
   }
   
   }
   
   
   

   }
   
       Init();
 }
 
  
  
  
  
  void Init()
  {
 
    // If the saved language matches no tag, blockStart and blockEnd keep their old values. At start
    // both are 0, no line qualifies, and takeData returns the last word found, or null.
    selectedLang = PlayerPrefs.GetString("selectedLang");
   
   foreach (String l in Languages)
   {
    if(l==selectedLang)
    {
     
     
     // Each language block spans WordCount+2 = 36 lines. For index 1, blockStart = 36 and
     // blockEnd = 71, and only lines strictly between them are read.
     blockStart = Languages.IndexOf(l)*(WordCount+2);
     blockEnd = blockStart+(WordCount + 1);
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
    if(LineNo > blockStart && LineNo < blockEnd)
    {
     // The word is the text between the first and last double quote on the line.
     NewWord = item.Substring(item.IndexOf("\"") + 1,item.LastIndexOf("\"")-item.IndexOf("\"")-1);
    }
  }
  
  }
  
  
  
  
 }
 
} 
