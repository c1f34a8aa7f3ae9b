using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace AutoMate.Plugins.Database.Binders.Database
{
    public class StoredProcedureBinder : SessionBinder, IMultiObjectBinder
    {
        private string storedProcedure = string.Empty;
        private string dataset = string.Empty;

        public string StoredProcedure
        {
            get { return storedProcedure; }
            set { Set(ref storedProcedure, value); }
        }

        /// <summary>
        /// The name of the dataset that receives the result.
        /// </summary>
        public string Dataset
        {
            get { return dataset; }
            set { Set(ref dataset, value); }
        }

        public ObservableCollection<Parameter> Parameters { get; } = new ObservableCollection<Parameter>();

        /// <summary>
        /// Also writes a copy of the parameter list, so later edits of the list leave the saved one
        /// as it is.
        /// </summary>
        public override void Save(IDictionary<string, object> parameters, object editor)
        {
            base.Save(parameters, editor);
            parameters[nameof(StoredProcedure)] = StoredProcedure;
            parameters[nameof(Dataset)] = Dataset;
            parameters[nameof(Parameters)] = new List<Parameter>(Parameters);
        }
    }
}
