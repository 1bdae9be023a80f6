using System;
using System.Collections;
using System.Windows.Forms;

namespace SRS_Reporting_Services_Server.Designers.FormDesigner
{
    /// <summary>
    /// Typed list of field descriptions backed by the untyped CollectionBase list.
    /// </summary>
    public class formCollection : CollectionBase
    {
        public formCollection()
        {
        }

        public void Add(formItem FormItem)
        {
            try
            {
                List.Add(FormItem);
            }
            catch(Exception errorvariable)
            {
                throw errorvariable;
            }
        }

        public void Remove(int index)
        {
            try
            {
                // Check to see if there is an item at the supplied index.
                if (index > Count - 1 || index < 0)
                    // If no item exists, a message is displayed.
                    System.Windows.Forms.MessageBox.Show("Index not valid!");
                else
                    // Remove the item.
                    List.RemoveAt(index);
            }
            catch(Exception errorvariable)
            {
                throw errorvariable;
            }
        }

        public formItem Item(int Index)
        {
            try
            {
                // The appropriate item is returned.
                    return (formItem)List[Index];
            }
            catch(Exception errorvariable)
            {
                throw errorvariable;
            }
        }
    }
}
