/*
 * Static text helpers that return new strings: word wrapping by inserting newlines, wrapping text
 * in color tags, substring replacement, turning backslash-n pairs into real newlines, and swapping
 * spaces for newlines or underscores. Each builds its result by concatenation and leaves the input
 * unchanged.
 */
using System;

public class StringUtil {

   public StringUtil() {
   }

   /// <summary>
   /// Counts each word plus one space. When the running count reaches maxLength, a newline goes
   /// before that word and the count restarts at zero without it. For "aaaa bbbb cc" with maxLength
   /// 10 the counts are 5, then 10, which breaks, then 3, giving "aaaa ", newline, "bbbb cc ".
   /// Every word keeps a trailing space.
   /// </summary>
   public static String SplitSentence(String sentence, int maxLength) {
      int lineLength = 0;
      string newSentence = string.Empty;
      string[] arrWords = sentence.Split(new char[]{' '});
      foreach(var word in arrWords) {
         lineLength += word.Length + 1;
         if (lineLength >= maxLength) {
           newSentence += "\n";
           lineLength = 0;
         }
         newSentence += word + " ";
      }      
      return newSentence;
   }

   public static String ChangeColor(string sentence, String colorName) {
      string newSentence = "<color=" + colorName + ">" + sentence + "</color>";
      return newSentence;
   }
   
   public static string FindAndReplaceString(string sentence, string existingString, string newString) {
      string newSentence = sentence.Replace(existingString, newString);
      return newSentence;
   }
   
   /// <summary>
   /// Scans backslash by backslash. One followed by n becomes a newline and both characters are
   /// consumed. Any other backslash is removed and the next character is kept. For a, backslash, n,
   /// b the result is a, newline, b. Empty input returns empty.
   /// </summary>
   public static string FindAndReplaceSlashN(string sentence) {
      string newSentence = string.Empty;

      if (sentence.Length > 0) {
         int startIndex = 0;
         int findIndex = -1;
         findIndex = sentence.IndexOf("\\", startIndex);
         int loopBreaker = 0;
         while (findIndex != -1) {
            // A backslash in the last position has no character after it and is dropped.
            if (findIndex + Common.ONE < sentence.Length && sentence[findIndex + Common.ONE].Equals('n')) {
               newSentence += sentence.Substring(startIndex, findIndex - startIndex) + "\n";
               startIndex = findIndex + Common.TWO;
            } else {
               newSentence += sentence.Substring(startIndex, findIndex - startIndex);
               startIndex = findIndex + Common.ONE;
            }
 
            findIndex = sentence.IndexOf("\\", startIndex);

            // Caps the scan. After a break findIndex is still set, so the text after startIndex is
            // not appended below.
            if (loopBreaker++ > Common.HUNDRED) {
               break;
            }
         }
         if (findIndex == -1) {
            newSentence += sentence.Substring(startIndex, sentence.Length - startIndex);
         }
      }  

      return newSentence;
   }
   
   /// <summary>
   /// Replaces every single space with a newline, so consecutive spaces give consecutive line
   /// breaks.
   /// </summary>
   public static string SplitWordsWithNewLine(string sentence) {
      string newSentence = string.Empty;
      for (int index = 0; index < sentence.Length; index++) {
         string character = sentence[index].ToString();
         if (character.Equals(" ")) {
            character = "\n";
         }
         newSentence += character;
      }      
      return newSentence;
   }
   
   public static string ReplaceSpacesWithUnderScore(string sentence) {
      string newSentence = string.Empty;
      for (int index = 0; index < sentence.Length; index++) {
         string character = sentence[index].ToString();
         if (character.Equals(" ")) {
            character = "_";
         }
         newSentence += character;
      }      
      return newSentence;
   }
}
