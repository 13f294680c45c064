/*
 * Holds a deal's UI sections and forwards each encoding pass to them in order; encode flattens all
 * their groups into Group, the only serialized member, and decode rebuilds the sections from those
 * groups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
namespace DALVORO.Core
{
    public class UIDeal
    {
        private List<UISection> item=new List<UISection>();
        public IEnumerable<UISection> getItems() { return item; }
        public void Add(UISection section) {
            this.item.Add(section);
        }

        public void putYourProperties(Action<string> handle)
        {
           item.ForEach(i=>i.putYourProperties(handle));
        }
        public void indexYourProperties(Func<string, int> handle)
        {
           item.ForEach(i => i.indexYourProperties(handle));
        }

        public void putYourHash(Action<string> handle)
        {
            item.ForEach(i => i.putYourHash(handle));
        }
        public void indexYourHash(Func<string, int> handle)
        {
            item.ForEach(i => i.indexYourHash(handle));
        }
        public void encode()
        {
            item.ForEach(i => i.encode());


            // Groups are flattened in section order, so section membership survives only through
            // each group's layout hash.
            Group = item.SelectMany(f => f.getItems()).ToArray();
            
        }
        
        public void decode(Func<int,string> handleName,Func<int,string> handleHash)
        {
            // Clearing first means decode replaces the existing sections instead of appending to
            // them.
            item.Clear();

            //Group

            if (Group != null)
            {
                foreach (UIGroup i in Group)
                {
                    UISection section = new UISection();
                    i.decode(section, handleName, handleHash);
   
                    // A group whose decoded Description matches an existing section joins it,
                    // keeping first-seen section order; the fresh section is then dropped.
                    UISection s_found = item.FirstOrDefault(f => f.Description == section.Description);
                    if (s_found == null)
                    {
                        item.Add(section);
                    }
                    else
                    {
                        section = s_found;
                    }

                    section.Add(i);
                }
            }
        }

        /// <summary>
        /// Serialized under the key G; the private section list is not written.
        /// </summary>
        [JsonProperty("G")]
        public UIGroup[] Group { get; set; }
    }
}
