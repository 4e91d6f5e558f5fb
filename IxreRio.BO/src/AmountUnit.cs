using System;
using System.Collections.Generic;

namespace IxreRio.BO
{
    /// <summary>
    /// Represents a unit of measurement
    /// </summary>
    public class AmountUnit
    {
        public int ID { get; set; }
        public String Name { get; set; }
    }

    /// <summary>
    /// Contains a list of amount units
    /// </summary>
    public class AmountUnitList : List<AmountUnit>
    {
        /// <summary>
        /// Empty constructor
        /// </summary>
        public AmountUnitList()
        { }

        /// <summary>
        /// Copy constructor for creating new list from the details of another
        /// </summary>
        /// <param name="previous"></param>
        public AmountUnitList(AmountUnitList previous)
        {
            foreach (AmountUnit item in previous)
            {
                this.Add(item);
            }
        }
    }
}
