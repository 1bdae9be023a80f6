/*
 * Stores combo objects in the untyped list of CollectionBase and offers typed add, remove and
 * lookup by position.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;

namespace SRS_Reporting_Services_Server.ComboCollection
{
   public class comboCollection : CollectionBase 
    {

       public comboCollection()
       {
       }

       public void Add(combo aCombo)
       {
           try
           {
               List.Add(aCombo);
           }
           catch (Exception ex)
           {
               throw ex;
           }
       }

       public void Remove(int index)
       {
           try
           {
               // Valid indexes run from 0 to Count - 1. Any other index shows a message box and
               // removes nothing, so the caller gets no exception to detect it.
               if (index > Count - 1 || index < 0)
               {
                   MessageBox.Show("Index not valid!");
               }
               else
               {
                   List.RemoveAt(index);
               }
           }
           catch (Exception ex)
           {
               throw ex;
           }
       }
       public combo Item(int Index)
       {
           try
           {
               // The stored object is cast back to combo. An out-of-range index makes List throw,
               // and the catch rethrows the exception.
               return (combo)List[Index];
           }
           catch (Exception ex)
           {
               throw ex;
           }
       }

    }
}
