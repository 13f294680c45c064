/*
 * Identifies a model by id, its make id and a name, and is marked Serializable.
 */
namespace DALVORO.Core
{
    using System;

    [Serializable()]
    public class Model
    {
        public int id { get; set; }

        public int makeId { get; set; }

        public string name { get; set; }
    }
}
