using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;


namespace SRS_Reporting_Services_Server.OpenOtherMenu
{
    //Represents an operator/group name and 
    //operator/group code
    public class OperatorItem
    {
        /// <summary>
        /// Plain public fields with no defaults, so a new item has null strings and NewGroup false
        /// until the caller sets them.
        /// </summary>
        public string OperatorCode;
        public string OpertorName;
        public string GroupCode;
        public string GroupName;
        public bool NewGroup;

    }
    //Represents the strongly typed collection of 
    //operator/group name and operator/group codes
    public class OperatorItemCollection : System.Collections.CollectionBase
    {
        public OperatorItemCollection()
        {
        }
        
        //Add an item to the collection
        public void Add(OperatorItem aOperatorItem)
        {
            // Call base class's method  
            try
            {
                List.Add(aOperatorItem);
            }
            catch (System.Exception Ex)
            {
                throw Ex;
            }
        }
        //Remove an item based on index from the collection
        public void Remove(int index)
        {
            // Check to see if there is an item at the supplied index.  
            try
            {
                // Valid indexes run from 0 to Count - 1. Any other index, including every index on
                // an empty collection, shows a message box and leaves the list unchanged instead
                // of throwing.
                if (index > Count - 1 || index < 0)
                {
                    System.Windows.Forms.MessageBox.Show("Index not valid!");
                }
                else
                {
                    List.RemoveAt(index);
                }
            }
            catch (System.Exception Ex)
            {
                throw Ex;
            }
        }
        //Return an item from the collection as an OperatorItem object
        public OperatorItem Item(int Index)
        {
            // The appropriate item is retrieved from the list
            try
            {
                // The cast relies on every element being an OperatorItem, which holds while items
                // enter only through Add. An out-of-range index throws.
                return (OperatorItem)List[Index];
            }
            catch (System.Exception Ex)
            {
                throw Ex;
            }
        }

    }
}
