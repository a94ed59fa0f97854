/*
 * An Odoo currency treated as a value. Two instances are equal only when they are of the same
 * exact type and have both the same Name and the same Id. The hash XORs those same two values, so
 * it stays consistent with Equals.
 */
namespace Opus.Control.Odoo.Model
{
    public class OdooCurrency
    {
        public OdooCurrency(int id, string name)
        {
            Id = id;
            Name = name;
        }

        public int Id { get; }

        public string Name { get; }

        public override string ToString()
        {
            return Name;
        }

        public override int GetHashCode()
        {
            return Name.GetHashCode() ^ Id.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (ReferenceEquals(obj, this)) return true;
            if (this.GetType() != obj.GetType()) return false;

            var currency = obj as OdooCurrency;
            if (currency == null) return false;

            return Name.Equals(currency.Name) && Id == currency.Id;
        }
    }
}
