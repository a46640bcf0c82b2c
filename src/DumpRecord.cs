/*
 * Holds one record: its code and items set by the constructor, plus ZNumber and Date, which stay
 * at their defaults until assigned.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FMReaderRO {
     public class DumpRecord {

        public FMrecordCode Type { get; set; }

        public List<DumpItem> List { get; set; }

        public ulong ZNumber { get; set; }

        public DateTime Date { get; set; }

        public DumpRecord(FMrecordCode type, List<DumpItem> list)
        {
            this.Type = type;
            this.List = list;
            
        }


        /// <summary>
        /// Returns the first item whose ItemName matches exactly, or the default value if none
        /// does.
        /// </summary>
        public DumpItem GetFirst(string itemName)
        {
            return List.Where(d => d.ItemName == itemName).FirstOrDefault();
        }
    }
}
