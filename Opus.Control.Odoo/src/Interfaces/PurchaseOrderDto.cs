/*
 * Pairs an Odoo purchase-order id with its array of line ids. HasLines reports whether that array
 * is non-empty.
 */
namespace Opus.Control.Odoo.Interfaces
{
    class PurchaseOrderDto
    {
        internal PurchaseOrderDto(int id, int[] lines)
        {
            Id = id;
            Lines = lines;
        }

        internal int Id { get; set; }
        internal int[] Lines { get; set; }

        internal bool HasLines()
        {
            return (Lines.Length != 0);
        }
    }
}
