/*
 * XML-serialized deck save: the deck number that names the file, and per-card selection flags.
 */
using System.Collections.Generic;
using UnityEngine;


[System.Serializable]
   public class SaveData
   {
   
        public string SavedDeckNumber;
        public List<int> Card_ClickedInSave = new List<int>(44);

   }
