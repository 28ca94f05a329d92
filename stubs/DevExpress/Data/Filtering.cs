// Stand-in for DevExpress.Data.Filtering (see README.md): the criteria that Session.FindObject and
// Session.GetObjects understand, a property compared for equality with a value.
namespace DevExpress.Data.Filtering
{
    public abstract class CriteriaOperator
    {
    }

    public class BinaryOperator : CriteriaOperator
    {
        public BinaryOperator(string propertyName, object value)
        {
            PropertyName = propertyName;
            Value = value;
        }

        internal string PropertyName { get; }

        internal object Value { get; }
    }
}
