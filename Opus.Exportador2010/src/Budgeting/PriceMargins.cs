/*
 * Holds five independent decimal amounts with no calculation or validation between them. Four are
 * read and written through Get/Set method pairs and one, Utilidad, through a property, and every
 * setter simply overwrites its field. All amounts are zero until set. The constructor goes through
 * the static Initialize, which calls only Bootstrap.StartupGuard.DoNothing.
 */
using System;
using System.Runtime.CompilerServices;

namespace Budgeting
{
	public partial class PriceMargins
	{
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
		public Decimal GetOfficeIndirect()
		{
			return officeIndirect;
		}
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
		public void SetOfficeIndirect(Decimal amount)
		{
			officeIndirect = amount;
		}

        /// <summary>
        /// Backing value for GetOfficeIndirect and SetOfficeIndirect. Any decimal, including zero
        /// or a negative, is stored exactly as passed.
        /// </summary>
        private decimal officeIndirect;

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
		public Decimal GetFinancing()
		{
			return financing;
		}
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
		public void SetFinancing(decimal amount)
		{
			financing = amount;
		}

        private decimal financing;

        /// <summary>
        /// Unlike the other four amounts, this one is a property rather than a Get/Set method pair.
        /// It still only reads and writes a plain field.
        /// </summary>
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
		public Decimal GetAdditionalCharges()
		{
			return additionalCharges;
		}
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
		public void SetAdditionalCharges(decimal amount)
		{
			additionalCharges = amount;
		}

        private decimal additionalCharges;

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
		public Decimal GetFieldIndirect()
		{
			return fieldIndirect;
		}
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
		public void SetFieldIndirect(Decimal amount)
		{
			fieldIndirect = amount;
		}

        private decimal fieldIndirect;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Initialize()
        {
			Bootstrap.StartupGuard.DoNothing();
        }
		/// <summary>
		/// Every instance runs the shared static Initialize before any amount can be set.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public PriceMargins()
		{
			Initialize();
		}
	}
}
