/*
 * One section of a deal's UI, titled by Description and holding groups; each encoding pass is
 * forwarded to every group in order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DALVORO.Core
{
    public class UISection
    {
        public string Description;

        public string Name;
        private int nameidx;

        private List<UIGroup> item = new List<UIGroup>();
        public int Count()
        {
            return item.Count;
        }
        public UIGroup getItem(int index)
        {
            if (index >= 0 && index < item.Count)
                return item[index];
            else
                return null;
        }
        public IEnumerable<UIGroup> getItems() { return item; }
        public void Add(UIGroup group)
        {
            item.Add(group);  
        }


        public void putYourProperties(Action<string> handle)
        {
            handle(Description);
            item.ForEach(i => i.putYourProperties(handle));
        }

        public void indexYourProperties(Func<string, int> handle)
        {
            // The index comes from Description, not Name; putYourHash passes it to each group, so
            // this pass must come first.
            nameidx = handle(Description);
            item.ForEach(i => i.indexYourProperties(handle));
        }
        public void putYourHash(Action<string> handle)
        {
            // Groups in different sections with the same layout still get distinct hashes, since
            // the section index leads each one.
            item.ForEach(i => i.putYourHash(nameidx,handle));
        }

        public void indexYourHash(Func<string, int> handle)
        {
            item.ForEach(i => i.indexYourHash(handle));
        }
        public void encode()
        {
            item.ForEach(i => i.encode());
        }
    }
}
