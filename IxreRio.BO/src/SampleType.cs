using System.Collections.Generic;

namespace IxreRio.BO
{
    /// <summary>
    /// Represents a type of sample
    /// </summary>
    public class SampleType
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public virtual ProjectList Projects { get; set; }

        public SampleType()
        {

        }

        /// <summary>
        /// constructor for a new sample type
        /// </summary>
        /// <param name="name"></param>
        public SampleType(string name)
        {
            this.Name = name;
        }
    }

    /// <summary>
    /// Contains a list of sample types
    /// </summary>
    public class SampleTypeList : List<SampleType> { }
}
