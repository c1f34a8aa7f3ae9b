using System.Collections.Generic;
using AutoMate.Plugins.Database.UI.Actions;

namespace AutoMate.Plugins.Database.Binders.Database
{
    public class SQLQueryBinder : SessionBinder
    {
        private string sqlStatement = string.Empty;
        private string dataset = string.Empty;
        /// <summary>
        /// MaxRow is held and saved as text, as typed. Nothing here parses or range-checks it.
        /// </summary>
        private string maxRow = string.Empty;
        private CacheType cacheType;
        private string expression = string.Empty;

        public string SQLStatement
        {
            get { return sqlStatement; }
            set { Set(ref sqlStatement, value); }
        }

        /// <summary>
        /// The name of the dataset that receives the result.
        /// </summary>
        public string Dataset
        {
            get { return dataset; }
            set { Set(ref dataset, value); }
        }

        public string MaxRow
        {
            get { return maxRow; }
            set { Set(ref maxRow, value); }
        }

        public CacheType CacheType
        {
            get { return cacheType; }
            set { Set(ref cacheType, value); }
        }

        /// <summary>
        /// When a time-based cache runs the query.
        /// </summary>
        public string Expression
        {
            get { return expression; }
            set { Set(ref expression, value); }
        }

        public override void Save(IDictionary<string, object> parameters, object editor)
        {
            // Base keys go in first: the connection or session choice and its one source. The
            // query's own keys below don't collide with them.
            base.Save(parameters, editor);
            // All five are written whatever CacheType is, so Expression is saved even for a cache
            // that isn't time-based.
            parameters[nameof(SQLStatement)] = SQLStatement;
            parameters[nameof(Dataset)] = Dataset;
            parameters[nameof(MaxRow)] = MaxRow;
            parameters[nameof(CacheType)] = CacheType;
            parameters[nameof(Expression)] = Expression;
        }
    }
}
