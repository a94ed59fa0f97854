namespace App.Metadata {
	internal class MetadataResolver {
		/// <summary>
		/// Captured once when the class is first touched; GetModules()[0] is the manifest module of
		/// this assembly, so tokens passed to the methods below must come from this module's
		/// metadata.
		/// </summary>
		internal static global::System.ModuleHandle Module = typeof(global::App.Metadata.MetadataResolver).Assembly.GetModules()[0].ModuleHandle;

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public MetadataResolver() { }

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static global::System.RuntimeTypeHandle GetTypeHandle(int token) {
			// Throws ArgumentOutOfRangeException when the token is not a valid type token in this
			// module.
			return Module.GetRuntimeTypeHandleFromMetadataToken(token);
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static global::System.RuntimeFieldHandle GetFieldHandle(int token) {
			// Field tokens must also belong to this module; a token from another module resolves
			// nothing here and throws.
			return Module.GetRuntimeFieldHandleFromMetadataToken(token);
		}
	}
} // end of namespace App.Metadata
