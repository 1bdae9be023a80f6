using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;

namespace SRS_Reporting_Services_Server.Designers.FormDesigner
{
    /// <summary>
    /// Names the components the form designer creates without a name: the type name with a lower-case
    /// first letter and the first free number (tabPage1, label2, ...). Names the code gives, such as
    /// "brwSCustomer[ArCustomer]", only have to start with a letter or '_' and hold no white space.
    /// </summary>
    public class NameCreationService : INameCreationService
    {
        public NameCreationService()
        {
        }

        public string CreateName(IContainer container, Type dataType)
        {
            try
            {
                string baseName = char.ToLower(dataType.Name[0]) + dataType.Name.Substring(1);
                int number = 1;
                while (container != null && container.Components[baseName + number] != null)
                {
                    number++;
                }
                return baseName + number;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public bool IsValidName(string name)
        {
            if (string.IsNullOrEmpty(name) || !(char.IsLetter(name[0]) || name[0] == '_'))
            {
                return false;
            }
            foreach (char c in name)
            {
                if (char.IsWhiteSpace(c))
                {
                    return false;
                }
            }
            return true;
        }

        public void ValidateName(string name)
        {
            if (!IsValidName(name))
            {
                throw new ArgumentException(clsHelper.getTranslation("Invalid name") + ": " + name);
            }
        }
    }
}
