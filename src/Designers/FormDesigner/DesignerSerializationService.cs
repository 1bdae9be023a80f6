/*
 * Adapts the designer's serialization interface to the ComponentSerializationService that the
 * service provider given at construction supplies. Serialize writes only the Windows Forms
 * controls in the collection into a new store and returns that store as an opaque object.
 * Deserialize accepts only such a store and returns the components it rebuilds. Both methods fail
 * with a NullReferenceException if the provider offers no ComponentSerializationService.
 */
using System;
using System.Collections;
using System.ComponentModel.Design.Serialization;

namespace SRS_Reporting_Services_Server.Designers.FormDesigner
{
    internal class DesignerSerializationService : IDesignerSerializationService
    {
        private IServiceProvider serviceProvider;

        public DesignerSerializationService(IServiceProvider serviceProvider)
        {
            try
            {
                this.serviceProvider = serviceProvider;
            }
            catch(Exception errorvariable)
            {
                throw errorvariable;
            }
        }

        public ICollection Deserialize(object serializationData)
        {
            try
            {
                // Input that is not a SerializationStore, including null, returns an empty array
                // instead of throwing.
                SerializationStore store = serializationData as SerializationStore;

                if (store != null)
                {
                    ComponentSerializationService serializationService = serviceProvider.GetService(typeof(ComponentSerializationService)) as ComponentSerializationService;
 
                    ICollection components = serializationService.Deserialize(store);
  
                    return components;
                }
                return new object[0];
            }
            catch(Exception errorvariable)
            {
                throw errorvariable;
            }
        }

        public object Serialize(ICollection objects)
        {
            try
            {
                ComponentSerializationService serializationService = serviceProvider.GetService(typeof(ComponentSerializationService)) as ComponentSerializationService;
                SerializationStore store = null;
                // Leaving the using block disposes the store, which closes it, so the reference
                // kept in store is the closed store that Deserialize can read.
                using (SerializationStore temp_store = serializationService.CreateStore())
                {
                    // Objects that are not controls are skipped, so a collection with no controls
                    // yields an empty store.
                    foreach (object obj in objects)
                        if (obj is System.Windows.Forms.Control)
                            serializationService.Serialize(temp_store, obj);
                    store = temp_store;
                }

                return store;
            }
            catch(Exception errorvariable)
            {
                throw errorvariable;
            }
        }   
    }
}
