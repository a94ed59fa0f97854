using System;
using System.Runtime.CompilerServices;

namespace Budgeting
{
	public partial class PriceMargins
	{
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
		public Decimal GetCosts()
		{
			return costs;
		}
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
		public void SetCosts(Decimal amount)
		{
			costs = amount;
		}

        private decimal costs;

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
		public Decimal GetSales()
		{
			return sales;
		}
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
		public void SetSales(decimal amount)
		{
			sales = amount;
		}

        private decimal sales;

        public Decimal Utilidad
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return utilidad;
			}
            [MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				utilidad = value;
			}
		}

        private decimal utilidad;

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
		public Decimal GetDiscount()
		{
			return discount;
		}
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
		public void SetDiscount(decimal amount)
		{
			discount = amount;
		}

        private decimal discount;

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
		public Decimal GetTax()
		{
			return tax;
		}
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
		public void SetTax(Decimal amount)
		{
			tax = amount;
		}

        private decimal tax;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Initialize()
        {
			Bootstrap.StartupGuard.DoNothing();
        }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public PriceMargins()
		{
			Initialize();
		}
	}
}
