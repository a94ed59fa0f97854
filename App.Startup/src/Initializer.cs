using System;
using System.Windows.Forms;

namespace App.Startup {
	internal class Initializer {
		/// <summary>
		/// NoInlining keeps this empty hook as a real call.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void Initialize() { }

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Initializer() { }

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static Initializer() { }
	}
} // end of namespace App.Startup
