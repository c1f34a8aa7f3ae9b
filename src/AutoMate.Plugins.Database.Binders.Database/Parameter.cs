using System;

namespace AutoMate.Plugins.Database.Binders.Database
{
    /// <summary>
    /// A stored procedure's parameter, as ParametersEditor edits it. DataType and Direction hold the names of the DataType and
    /// Direction values.
    /// </summary>
    public class Parameter : ICloneable
    {
        public string Name { get; set; }

        public string Value { get; set; }

        public string DataType { get; set; }

        public string Direction { get; set; }

        public string Size { get; set; }

        public string Numeric { get; set; }

        public string Precision { get; set; }

        /// <summary>
        /// The variable that receives the parameter's value.
        /// </summary>
        public string Variable { get; set; }

        public bool Signed { get; set; }

        public bool Null { get; set; }

        public bool LongBinaryData { get; set; }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
