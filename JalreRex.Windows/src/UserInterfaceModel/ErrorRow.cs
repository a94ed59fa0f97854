/*
 * Holds one error entry: the identifier of the object it concerns, a description and a result
 * type, each stored as given and settable after construction.
 */
namespace JalreRex.Windows.UserInterfaceModel
{
    public class ErrorRow
    {
        private int _objectOid;
        private string _descripcion;
        private string _tipo;

        public ErrorRow(int objectOid, string descripcion, string tipo)
        {
            this.ObjectOid = objectOid;
            this.Descripcion = descripcion;
            // The tipo argument is stored and exposed as ResultType.
            this.ResultType = tipo;

        }
        public int ObjectOid
        {
            get { return _objectOid; }
            set { _objectOid = value; }
        }
        public string Descripcion
        {
            get { return _descripcion; }
            set { _descripcion = value; }
        }

        public string ResultType
        {
            get { return _tipo; }
            set { _tipo = value; }
        }
    }
}
