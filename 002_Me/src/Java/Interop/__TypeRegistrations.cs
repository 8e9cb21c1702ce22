/*
 * Maps Java class names in two packages to .NET types for the Java.Interop TypeManager.
 * RegisterPackages hands the manager the package prefixes together with one lookup delegate per
 * package. Each delegate fills its static table on first call, with entries in the form
 * "java/path:Managed.Type.Name". It then resolves the class through Lookup.
 */
namespace Java.Interop {
	internal class __TypeRegistrations {
		static string[] package_me_quavizo_android_materialratingbar_mappings;
		static string[] package_me_quavizo_android_materialratingbar_internal_mappings;

		public static void RegisterPackages ()
		{
			// The two arrays pair up by index, so the first prefix is served by the first
			// delegate; reordering one without the other would send lookups to the wrong table.
			global::Java.Interop.TypeManager.RegisterPackages (new [] { "me/quavizo/android/materialratingbar", "me/quavizo/android/materialratingbar/internal"}, new global::System.Converter<string, global::System.Type>[] {lookup_me_quavizo_android_materialratingbar_package, lookup_me_quavizo_android_materialratingbar_internal_package});
		}

		/// <summary>
		/// Returns null when no entry matches; otherwise Type.GetType loads the mapped name, which
		/// also yields null if that type cannot be found.
		/// </summary>
		static global::System.Type Lookup (string[] mappings, string javaType)
		{
			var t = global::Java.Interop.TypeManager.LookupTypeMapping (mappings, javaType);
			if (t == null)
				return null;
			return global::System.Type.GetType (t);
		}

		static global::System.Type lookup_me_quavizo_android_materialratingbar_package (string klass)
		{
			// Lazy, unlocked initialisation: concurrent first calls may each build the array, but
			// the contents are identical, so whichever assignment wins is equivalent.
			if (package_me_quavizo_android_materialratingbar_mappings == null)
				package_me_quavizo_android_materialratingbar_mappings = new string[]{
					"me/quavizo/android/materialratingbar/BuildConfig:Me.QuaviZo.MaterialRatingBarLib.BuildConfig",
					"me/quavizo/android/materialratingbar/MaterialRatingBar:Me.QuaviZo.MaterialRatingBarLib.MaterialRatingBar",
					"me/quavizo/android/materialratingbar/MaterialRatingDrawable:Me.QuaviZo.MaterialRatingBarLib.MaterialRatingDrawable",
				};
			return Lookup (package_me_quavizo_android_materialratingbar_mappings, klass);
		}

		static global::System.Type lookup_me_quavizo_android_materialratingbar_internal_package (string klass)
		{
			// Same lazy pattern, kept separate so each package searches only its own entries.
			if (package_me_quavizo_android_materialratingbar_internal_mappings == null)
				package_me_quavizo_android_materialratingbar_internal_mappings = new string[]{
					"me/quavizo/android/materialratingbar/internal/DrawableCompat:Me.QuaviZo.MaterialRatingBarLib.Internal.DrawableCompat",
					"me/quavizo/android/materialratingbar/internal/ThemeUtils:Me.QuaviZo.MaterialRatingBarLib.Internal.ThemeUtils",
				};
			return Lookup (package_me_quavizo_android_materialratingbar_internal_mappings, klass);
		}
	}
}
