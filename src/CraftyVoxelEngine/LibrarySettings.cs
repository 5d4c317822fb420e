/*
 * Exposes the native VoxelCore library's global settings to managed code as static properties.
 * Each public property is a thin pass-through: its getter calls a native LibraryGetProperty_
 * export and its setter the matching LibrarySetProperty_ export, so a read or write crosses into
 * native code and the managed side keeps no copy. Two properties break the pattern:
 * EnableVoxelInteraction never calls native code and only logs, and EnableExternalUpdate is an
 * ordinary auto-property held in managed memory. The LodSettings struct fixes a packed layout for
 * a flags word plus a distance and names single-bit flag values, while MeshType names two integer
 * mesh categories.
 */
using System.Runtime.InteropServices;
using System;
using UnityEngine;

namespace CraftyVoxelEngine{
	/// <summary>
	/// All members are static, so the settings are process-wide. Apart from the
	/// EnableExternalUpdate auto-property, the class holds no state of its own; the values live
	/// inside the native library.
	/// </summary>
	public class LibrarySettings {
		/// <summary>
		/// The "VoxelCore" library is loaded when one of these imports is first called, not when
		/// the class loads. If the library cannot be found, the call throws DllNotFoundException.
		/// If an export is missing, it throws EntryPointNotFoundException. Each EntryPoint string
		/// is given explicitly, so renaming the C# method does not change which native symbol is
		/// bound.
		/// </summary>
		[DllImport ("VoxelCore", EntryPoint="LibraryGetProperty_MaxVertexCountInMesh")]
			private extern static int LibraryGetProperty_MaxVertexCountInMesh ();
		[DllImport ("VoxelCore", EntryPoint="LibrarySetProperty_MaxVertexCountInMesh")]
			private extern static void LibrarySetProperty_MaxVertexCountInMesh (int value);
		/// <summary>
		/// The managed side does no range check here or in the other numeric properties. Any int,
		/// including zero or a negative number, is handed to native code as is.
		/// </summary>
		public static int MaxVertexCountInMesh {
			get { return LibraryGetProperty_MaxVertexCountInMesh (); }
			set { LibrarySetProperty_MaxVertexCountInMesh (value); }
		}
		[DllImport ("VoxelCore", EntryPoint="LibraryGetProperty_LightBufferSize")]
			private extern static int LibraryGetProperty_LightBufferSize ();
		[DllImport ("VoxelCore", EntryPoint="LibrarySetProperty_LightBufferSize")]
			private extern static void LibrarySetProperty_LightBufferSize (int value);
		/// <summary>
		/// Because the getter queries native code every time, it reports the value the library
		/// currently holds rather than echoing the last value written from C#.
		/// </summary>
		public static int LightBufferSize {
			get { return LibraryGetProperty_LightBufferSize (); }
			set { LibrarySetProperty_LightBufferSize (value); }
		}
		[DllImport ("VoxelCore", EntryPoint="LibraryGetProperty_OneTimeNumberOfChunks")]
			private extern static int LibraryGetProperty_OneTimeNumberOfChunks ();
		[DllImport ("VoxelCore", EntryPoint="LibrarySetProperty_OneTimeNumberOfChunks")]
			private extern static void LibrarySetProperty_OneTimeNumberOfChunks (int value);
		/// <summary>
		/// Each access is a separate native call. Reading a property in a tight loop pays the
		/// interop cost on every iteration.
		/// </summary>
		public static int OneTimeNumberOfChunks {
			get { return LibraryGetProperty_OneTimeNumberOfChunks (); }
			set { LibrarySetProperty_OneTimeNumberOfChunks (value); }
		}
		[DllImport ("VoxelCore", EntryPoint="LibraryGetProperty_TextureOffset")]
			private extern static float LibraryGetProperty_TextureOffset ();
		[DllImport ("VoxelCore", EntryPoint="LibrarySetProperty_TextureOffset")]
			private extern static void LibrarySetProperty_TextureOffset (float value);
		/// <summary>
		/// The float crosses the boundary by value as a 32-bit single, so the native signature must
		/// take and return a 4-byte float.
		/// </summary>
		public static float TextureOffset {
			get { return LibraryGetProperty_TextureOffset (); }
			set { LibrarySetProperty_TextureOffset (value); }
		}
		[DllImport ("VoxelCore", EntryPoint="LibraryGetProperty_AtlasSize")]
			private extern static Vector2 LibraryGetProperty_AtlasSize ();
		[DllImport ("VoxelCore", EntryPoint="LibrarySetProperty_AtlasSize")]
			private extern static void LibrarySetProperty_AtlasSize (Vector2 value);
		/// <summary>
		/// Setting AtlasSize replaces both components in one call. To change only x, read the
		/// value, modify it, then write the whole Vector2 back.
		/// </summary>
		public static Vector2 AtlasSize {
			get { return LibraryGetProperty_AtlasSize (); }
			set { LibrarySetProperty_AtlasSize (value); }
		}
		[DllImport ("VoxelCore", EntryPoint="LibraryGetProperty_AtlasTile")]
			private extern static Vector2 LibraryGetProperty_AtlasTile ();
		[DllImport ("VoxelCore", EntryPoint="LibrarySetProperty_AtlasTile")]
			private extern static void LibrarySetProperty_AtlasTile (Vector2 value);
		/// <summary>
		/// Works like AtlasSize: a whole two-float Vector2 is copied each way per access.
		/// </summary>
		public static Vector2 AtlasTile {
			get { return LibraryGetProperty_AtlasTile (); }
			set { LibrarySetProperty_AtlasTile (value); }
		}
		/// <summary>
		/// Without a MarshalAs attribute, P/Invoke marshals bool as a 4-byte Win32 BOOL, where any
		/// nonzero value reads as true. Every bool import in this class relies on that default, so
		/// the native side must use an int-sized boolean.
		/// </summary>
		[DllImport ("VoxelCore", EntryPoint="LibraryGetProperty_EnableSoftLight")]
			private extern static bool LibraryGetProperty_EnableSoftLight ();
		[DllImport ("VoxelCore", EntryPoint="LibrarySetProperty_EnableSoftLight")]
			private extern static void LibrarySetProperty_EnableSoftLight (bool value);
		/// <summary>
		/// The setter is a single native call with no managed side effects; whatever the flag
		/// changes happens inside the library.
		/// </summary>
		public static bool EnableSoftLight {
			get { return LibraryGetProperty_EnableSoftLight (); }
			set { LibrarySetProperty_EnableSoftLight (value); }
		}
		[DllImport ("VoxelCore", EntryPoint="LibraryGetProperty_EnableMapHandling")]
			private extern static bool LibraryGetProperty_EnableMapHandling ();
		[DllImport ("VoxelCore", EntryPoint="LibrarySetProperty_EnableMapHandling")]
			private extern static void LibrarySetProperty_EnableMapHandling (bool value);
		public static bool EnableMapHandling {
			get { return LibraryGetProperty_EnableMapHandling (); }
			set { LibrarySetProperty_EnableMapHandling (value); }
		}
		[DllImport ("VoxelCore", EntryPoint="LibraryGetProperty_EnableTaskExecution")]
			private extern static bool LibraryGetProperty_EnableTaskExecution ();
		[DllImport ("VoxelCore", EntryPoint="LibrarySetProperty_EnableTaskExecution")]
			private extern static void LibrarySetProperty_EnableTaskExecution (bool value);
		public static bool EnableTaskExecution {
			get { return LibraryGetProperty_EnableTaskExecution (); }
			set { LibrarySetProperty_EnableTaskExecution (value); }
		}
		[DllImport ("VoxelCore", EntryPoint="LibraryGetProperty_EnableTaskManager")]
			private extern static bool LibraryGetProperty_EnableTaskManager ();
		[DllImport ("VoxelCore", EntryPoint="LibrarySetProperty_EnableTaskManager")]
			private extern static void LibrarySetProperty_EnableTaskManager (bool value);
		public static bool EnableTaskManager {
			get { return LibraryGetProperty_EnableTaskManager (); }
			set { LibrarySetProperty_EnableTaskManager (value); }
		}
		[DllImport ("VoxelCore", EntryPoint="LibraryGetProperty_EnableRenderingMeshes")]
			private extern static bool LibraryGetProperty_EnableRenderingMeshes ();
		[DllImport ("VoxelCore", EntryPoint="LibrarySetProperty_EnableRenderingMeshes")]
			private extern static void LibrarySetProperty_EnableRenderingMeshes (bool value);
		public static bool EnableRenderingMeshes {
			get { return LibraryGetProperty_EnableRenderingMeshes (); }
			set { LibrarySetProperty_EnableRenderingMeshes (value); }
		}
		[DllImport ("VoxelCore", EntryPoint="LibraryGetProperty_EnabledTasks")]
			private extern static int LibraryGetProperty_EnabledTasks ();
		[DllImport ("VoxelCore", EntryPoint="LibrarySetProperty_EnabledTasks")]
			private extern static void LibrarySetProperty_EnabledTasks (int value);
		/// <summary>
		/// The value is passed through as one 32-bit integer, with no interpretation on the managed
		/// side.
		/// </summary>
		public static int EnabledTasks {
			get { return LibraryGetProperty_EnabledTasks (); }
			set { LibrarySetProperty_EnabledTasks (value); }
		}
		[DllImport ("VoxelCore", EntryPoint="LibraryGetProperty_EnableDeserializeVoxels")]
			private extern static bool LibraryGetProperty_EnableDeserializeVoxels ();
		[DllImport ("VoxelCore", EntryPoint="LibrarySetProperty_EnableDeserializeVoxels")]
			private extern static void LibrarySetProperty_EnableDeserializeVoxels (bool value);
		public static bool EnableDeserializeVoxels {
			get { return LibraryGetProperty_EnableDeserializeVoxels (); }
			set { LibrarySetProperty_EnableDeserializeVoxels (value); }
		}
		[DllImport ("VoxelCore", EntryPoint="LibraryGetProperty_EnableDeserializeRotations")]
			private extern static bool LibraryGetProperty_EnableDeserializeRotations ();
		[DllImport ("VoxelCore", EntryPoint="LibrarySetProperty_EnableDeserializeRotations")]
			private extern static void LibrarySetProperty_EnableDeserializeRotations (bool value);
		public static bool EnableDeserializeRotations {
			get { return LibraryGetProperty_EnableDeserializeRotations (); }
			set { LibrarySetProperty_EnableDeserializeRotations (value); }
		}
		[DllImport ("VoxelCore", EntryPoint="LibraryGetProperty_EnableDeserializeLights")]
			private extern static bool LibraryGetProperty_EnableDeserializeLights ();
		[DllImport ("VoxelCore", EntryPoint="LibrarySetProperty_EnableDeserializeLights")]
			private extern static void LibrarySetProperty_EnableDeserializeLights (bool value);
		public static bool EnableDeserializeLights {
			get { return LibraryGetProperty_EnableDeserializeLights (); }
			set { LibrarySetProperty_EnableDeserializeLights (value); }
		}
		[DllImport ("VoxelCore", EntryPoint="LibraryGetProperty_EnableDeserializeChunk")]
			private extern static bool LibraryGetProperty_EnableDeserializeChunk ();
		[DllImport ("VoxelCore", EntryPoint="LibrarySetProperty_EnableDeserializeChunk")]
			private extern static void LibrarySetProperty_EnableDeserializeChunk (bool value);
		public static bool EnableDeserializeChunk {
			get { return LibraryGetProperty_EnableDeserializeChunk (); }
			set { LibrarySetProperty_EnableDeserializeChunk (value); }
		}
		/// <summary>
		/// Managed stub with no native counterpart: it calls Log.Temp with a message on every call
		/// and returns false unconditionally.
		/// </summary>
		private static bool LibraryGetProperty_EnableVoxelInteraction(){
			Log.Temp("LibraryGetProperty_EnableVoxelInteraction is deprecated!");
			return false;
		}
		/// <summary>
		/// The value argument is ignored; the only effect is the Log.Temp call.
		/// </summary>
		private static void LibrarySetProperty_EnableVoxelInteraction(bool value){
			Log.Temp("LibrarySetProperty_EnableVoxelInteraction is deprecated!");
		}
		/// <summary>
		/// Reads always yield false and writes are discarded. Each get or set also produces a log
		/// call, so touching this property every frame logs every frame.
		/// </summary>
		public static bool EnableVoxelInteraction {
			get { return LibraryGetProperty_EnableVoxelInteraction (); }
			set { LibrarySetProperty_EnableVoxelInteraction (value); }
		}

		[DllImport ("VoxelCore", EntryPoint="LibraryGetProperty_EnableDeserializeHeadersA")]
			private extern static bool LibraryGetProperty_EnableDeserializeHeadersA ();
		[DllImport ("VoxelCore", EntryPoint="LibrarySetProperty_EnableDeserializeHeadersA")]
			private extern static void LibrarySetProperty_EnableDeserializeHeadersA (bool value);
		public static bool EnableDeserializeHeadersA {
			get { return LibraryGetProperty_EnableDeserializeHeadersA (); }
			set { LibrarySetProperty_EnableDeserializeHeadersA (value); }
		}
		[DllImport ("VoxelCore", EntryPoint="LibraryGetProperty_EnableDeserializeHeadersB")]
			private extern static bool LibraryGetProperty_EnableDeserializeHeadersB ();
		[DllImport ("VoxelCore", EntryPoint="LibrarySetProperty_EnableDeserializeHeadersB")]
			private extern static void LibrarySetProperty_EnableDeserializeHeadersB (bool value);
		public static bool EnableDeserializeHeadersB {
			get { return LibraryGetProperty_EnableDeserializeHeadersB (); }
			set { LibrarySetProperty_EnableDeserializeHeadersB (value); }
		}
		[DllImport ("VoxelCore", EntryPoint="LibraryGetProperty_EnableDeserializeHeadersC")]
			private extern static bool LibraryGetProperty_EnableDeserializeHeadersC ();
		[DllImport ("VoxelCore", EntryPoint="LibrarySetProperty_EnableDeserializeHeadersC")]
			private extern static void LibrarySetProperty_EnableDeserializeHeadersC (bool value);
		public static bool EnableDeserializeHeadersC {
			get { return LibraryGetProperty_EnableDeserializeHeadersC (); }
			set { LibrarySetProperty_EnableDeserializeHeadersC (value); }
		}
		[DllImport ("VoxelCore", EntryPoint="LibraryGetProperty_EnableMeshHandling")]
			private extern static bool LibraryGetProperty_EnableMeshHandling ();
		[DllImport ("VoxelCore", EntryPoint="LibrarySetProperty_EnableMeshHandling")]
			private extern static void LibrarySetProperty_EnableMeshHandling (bool value);
		/// <summary>
		/// The public name differs from the native entry point: this property drives the
		/// EnableMeshHandling export. Searching native code for "EnableModelVoxels" will not find
		/// its counterpart.
		/// </summary>
		public static bool EnableModelVoxels {
			get { return LibraryGetProperty_EnableMeshHandling (); }
			set { LibrarySetProperty_EnableMeshHandling (value); }
		}
		[DllImport ("VoxelCore", EntryPoint="LibraryGetProperty_EnableVoxelDataHandling")]
			private extern static bool LibraryGetProperty_EnableVoxelDataHandling ();
		[DllImport ("VoxelCore", EntryPoint="LibrarySetProperty_EnableVoxelDataHandling")]
			private extern static void LibrarySetProperty_EnableVoxelDataHandling (bool value);
		public static bool EnableVoxelDataHandling {
			get { return LibraryGetProperty_EnableVoxelDataHandling (); }
			set { LibrarySetProperty_EnableVoxelDataHandling (value); }
		}
		[DllImport ("VoxelCore", EntryPoint="LibraryGetProperty_EnableVoxelDataHandlingA")]
			private extern static bool LibraryGetProperty_EnableVoxelDataHandlingA ();
		[DllImport ("VoxelCore", EntryPoint="LibrarySetProperty_EnableVoxelDataHandlingA")]
			private extern static void LibrarySetProperty_EnableVoxelDataHandlingA (bool value);
		public static bool EnableVoxelDataHandlingA {
			get { return LibraryGetProperty_EnableVoxelDataHandlingA (); }
			set { LibrarySetProperty_EnableVoxelDataHandlingA (value); }
		}
		[DllImport ("VoxelCore", EntryPoint="LibraryGetProperty_EnableVoxelDataHandlingB")]
			private extern static bool LibraryGetProperty_EnableVoxelDataHandlingB ();
		[DllImport ("VoxelCore", EntryPoint="LibrarySetProperty_EnableVoxelDataHandlingB")]
			private extern static void LibrarySetProperty_EnableVoxelDataHandlingB (bool value);
		public static bool EnableVoxelDataHandlingB {
			get { return LibraryGetProperty_EnableVoxelDataHandlingB (); }
			set { LibrarySetProperty_EnableVoxelDataHandlingB (value); }
		}
		[DllImport ("VoxelCore", EntryPoint="LibraryGetProperty_EnableVoxelDataHandlingC")]
			private extern static bool LibraryGetProperty_EnableVoxelDataHandlingC ();
		[DllImport ("VoxelCore", EntryPoint="LibrarySetProperty_EnableVoxelDataHandlingC")]
			private extern static void LibrarySetProperty_EnableVoxelDataHandlingC (bool value);
		public static bool EnableVoxelDataHandlingC {
			get { return LibraryGetProperty_EnableVoxelDataHandlingC (); }
			set { LibrarySetProperty_EnableVoxelDataHandlingC (value); }
		}
		[DllImport ("VoxelCore", EntryPoint="LibraryGetProperty_EnableUpdateQueue")]
			private extern static bool LibraryGetProperty_EnableUpdateQueue ();
		[DllImport ("VoxelCore", EntryPoint="LibrarySetProperty_EnableUpdateQueue")]
			private extern static void LibrarySetProperty_EnableUpdateQueue (bool value);
		public static bool EnableUpdateQueue {
			get { return LibraryGetProperty_EnableUpdateQueue (); }
			set { LibrarySetProperty_EnableUpdateQueue (value); }
		}
		[DllImport ("VoxelCore", EntryPoint="LibraryGetProperty_EnableUpdateTaskManager")]
			private extern static bool LibraryGetProperty_EnableUpdateTaskManager ();
		[DllImport ("VoxelCore", EntryPoint="LibrarySetProperty_EnableUpdateTaskManager")]
			private extern static void LibrarySetProperty_EnableUpdateTaskManager (bool value);
		public static bool EnableUpdateTaskManager {
			get { return LibraryGetProperty_EnableUpdateTaskManager (); }
			set { LibrarySetProperty_EnableUpdateTaskManager (value); }
		}
		[DllImport ("VoxelCore", EntryPoint="LibraryGetProperty_EnableMeshesNoise")]
			private extern static bool LibraryGetProperty_EnableMeshesNoise ();
		[DllImport ("VoxelCore", EntryPoint="LibrarySetProperty_EnableMeshesNoise")]
			private extern static void LibrarySetProperty_EnableMeshesNoise (bool value);
		public static bool EnableMeshesNoise {
			get { return LibraryGetProperty_EnableMeshesNoise (); }
			set { LibrarySetProperty_EnableMeshesNoise (value); }
		}
		[DllImport ("VoxelCore", EntryPoint="LibraryGetProperty_EnableDebugVoxelData")]
			private extern static bool LibraryGetProperty_EnableDebugVoxelData ();
		[DllImport ("VoxelCore", EntryPoint="LibrarySetProperty_EnableDebugVoxelData")]
			private extern static void LibrarySetProperty_EnableDebugVoxelData (bool value);
		public static bool EnableDebugVoxelData {
			get { return LibraryGetProperty_EnableDebugVoxelData (); }
			set { LibrarySetProperty_EnableDebugVoxelData (value); }
		}
		[DllImport ("VoxelCore", EntryPoint="LibraryGetProperty_EnableTransparent")]
			private extern static bool LibraryGetProperty_EnableTransparent ();
		[DllImport ("VoxelCore", EntryPoint="LibrarySetProperty_EnableTransparent")]
			private extern static void LibrarySetProperty_EnableTransparent (bool value);
		public static bool EnableTransparent {
			get { return LibraryGetProperty_EnableTransparent (); }
			set { LibrarySetProperty_EnableTransparent (value); }
		}
		[DllImport ("VoxelCore", EntryPoint="LibraryGetProperty_SleepLoad")]
			private extern static UInt64 LibraryGetProperty_SleepLoad ();
		[DllImport ("VoxelCore", EntryPoint="LibrarySetProperty_SleepLoad")]
			private extern static void LibrarySetProperty_SleepLoad (UInt64 value);
		/// <summary>
		/// Same 64-bit pass-through as the other Sleep properties. A value above long.MaxValue is
		/// legal here, because the type is unsigned.
		/// </summary>
		public static System.UInt64 SleepLoad {
			get { return LibraryGetProperty_SleepLoad (); }
			set { LibrarySetProperty_SleepLoad (value); }
		}
		[DllImport ("VoxelCore", EntryPoint="LibraryGetProperty_SleepHeight")]
			private extern static UInt64 LibraryGetProperty_SleepHeight ();
		[DllImport ("VoxelCore", EntryPoint="LibrarySetProperty_SleepHeight")]
			private extern static void LibrarySetProperty_SleepHeight (UInt64 value);
		public static System.UInt64 SleepHeight {
			get { return LibraryGetProperty_SleepHeight (); }
			set { LibrarySetProperty_SleepHeight (value); }
		}
		[DllImport ("VoxelCore", EntryPoint="LibraryGetProperty_SleepLight")]
			private extern static UInt64 LibraryGetProperty_SleepLight ();
		[DllImport ("VoxelCore", EntryPoint="LibrarySetProperty_SleepLight")]
			private extern static void LibrarySetProperty_SleepLight (UInt64 value);
		public static System.UInt64 SleepLight {
			get { return LibraryGetProperty_SleepLight (); }
			set { LibrarySetProperty_SleepLight (value); }
		}
		[DllImport ("VoxelCore", EntryPoint="LibraryGetProperty_SleepBuild")]
			private extern static UInt64 LibraryGetProperty_SleepBuild ();
		[DllImport ("VoxelCore", EntryPoint="LibrarySetProperty_SleepBuild")]
			private extern static void LibrarySetProperty_SleepBuild (UInt64 value);
		public static System.UInt64 SleepBuild {
			get { return LibraryGetProperty_SleepBuild (); }
			set { LibrarySetProperty_SleepBuild (value); }
		}
		[DllImport ("VoxelCore", EntryPoint="LibraryGetProperty_EnableChunkLock")]
			private extern static bool LibraryGetProperty_EnableChunkLock ();
		[DllImport ("VoxelCore", EntryPoint="LibrarySetProperty_EnableChunkLock")]
			private extern static void LibrarySetProperty_EnableChunkLock (bool value);
		public static bool EnableChunkLock {
			get { return LibraryGetProperty_EnableChunkLock (); }
			set { LibrarySetProperty_EnableChunkLock (value); }
		}

		[DllImport ("VoxelCore", EntryPoint="LibraryGetProperty_ThreadsLimit")]
			private extern static int LibraryGetProperty_ThreadsLimit ();
		[DllImport ("VoxelCore", EntryPoint="LibrarySetProperty_ThreadsLimit")]
			private extern static void LibrarySetProperty_ThreadsLimit (int value);
		/// <summary>
		/// Plain int pass-through. Zero and negative values are not rejected by this code.
		/// </summary>
		public static int ThreadsLimit {
			get { return LibraryGetProperty_ThreadsLimit (); }
			set { LibrarySetProperty_ThreadsLimit (value); }
		}
		[DllImport ("VoxelCore", EntryPoint="LibraryGetProperty_OpenGLMeshCountLimit")]
			private extern static System.Int32 LibraryGetProperty_OpenGLMeshCountLimit ();
		[DllImport ("VoxelCore", EntryPoint="LibrarySetProperty_OpenGLMeshCountLimit")]
			private extern static void LibrarySetProperty_OpenGLMeshCountLimit (System.Int32 value);
		public static int OpenGLMeshCountLimit {
			get { return LibraryGetProperty_OpenGLMeshCountLimit (); }
			set { LibrarySetProperty_OpenGLMeshCountLimit (value); }
		}

		[DllImport ("VoxelCore", EntryPoint="LibraryGetProperty_EnableOpenGLMeshHandling")]
			private extern static System.Boolean LibraryGetProperty_EnableOpenGLMeshHandling ();
		[DllImport ("VoxelCore", EntryPoint="LibrarySetProperty_EnableOpenGLMeshHandling")]
			private extern static void LibrarySetProperty_EnableOpenGLMeshHandling (System.Boolean value);
		public static bool EnableOpenGLMeshHandling {
			get { return LibraryGetProperty_EnableOpenGLMeshHandling (); }
			set { LibrarySetProperty_EnableOpenGLMeshHandling (value); }
		}
		[DllImport ("VoxelCore", EntryPoint="LibraryGetProperty_EnableOpenGLDrawChunks")]
			private extern static System.Boolean LibraryGetProperty_EnableOpenGLDrawChunks ();
		[DllImport ("VoxelCore", EntryPoint="LibrarySetProperty_EnableOpenGLDrawChunks")]
			private extern static void LibrarySetProperty_EnableOpenGLDrawChunks (System.Boolean value);
		public static bool EnableOpenGLDrawChunks {
			get { return LibraryGetProperty_EnableOpenGLDrawChunks (); }
			set { LibrarySetProperty_EnableOpenGLDrawChunks (value); }
		}
		[DllImport ("VoxelCore", EntryPoint="LibraryGetProperty_EnableOpenGLMeshRendering")]
			private extern static System.Boolean LibraryGetProperty_EnableOpenGLMeshRendering ();
		[DllImport ("VoxelCore", EntryPoint="LibrarySetProperty_EnableOpenGLMeshRendering")]
			private extern static void LibrarySetProperty_EnableOpenGLMeshRendering (System.Boolean value);
		public static bool EnableOpenGLMeshRendering {
			get { return LibraryGetProperty_EnableOpenGLMeshRendering (); }
			set { LibrarySetProperty_EnableOpenGLMeshRendering (value); }
		}
		[DllImport ("VoxelCore", EntryPoint="LibraryGetProperty_EnableOnRenderEventHandling")]
			private extern static System.Boolean LibraryGetProperty_EnableOnRenderEventHandling ();
		[DllImport ("VoxelCore", EntryPoint="LibrarySetProperty_EnableOnRenderEventHandling")]
			private extern static void LibrarySetProperty_EnableOnRenderEventHandling (System.Boolean value);
		public static bool EnableOnRenderEventHandling {
			get { return LibraryGetProperty_EnableOnRenderEventHandling (); }
			set { LibrarySetProperty_EnableOnRenderEventHandling (value); }
		}

		[DllImport ("VoxelCore", EntryPoint="LibraryGetProperty_EnableMeshRotationCashing")]
			private extern static System.Boolean LibraryGetProperty_EnableMeshRotationCashing ();
		[DllImport ("VoxelCore", EntryPoint="LibrarySetProperty_EnableMeshRotationCashing")]
			private extern static void LibrarySetProperty_EnableMeshRotationCashing (System.Boolean value);
		/// <summary>
		/// The native export uses the same "Cashing" spelling as the property. A rename on either
		/// side has to keep the EntryPoint string matching the native symbol.
		/// </summary>
		public static bool EnableMeshRotationCashing {
			get { return LibraryGetProperty_EnableMeshRotationCashing (); }
			set { LibrarySetProperty_EnableMeshRotationCashing (value); }
		}

		[DllImport ("VoxelCore", EntryPoint="LibraryGetProperty_EnableDetailedLogs")]
			private extern static System.Boolean LibraryGetProperty_EnableDetailedLogs ();
		[DllImport ("VoxelCore", EntryPoint="LibrarySetProperty_EnableDetailedLogs")]
			private extern static void LibrarySetProperty_EnableDetailedLogs (System.Boolean value);
		public static bool EnableDetailedLogs {
			get { return LibraryGetProperty_EnableDetailedLogs (); }
			set { LibrarySetProperty_EnableDetailedLogs (value); }
		}
		[DllImport ("VoxelCore", EntryPoint="LibraryGetProperty_DebugOpenGLRenderFlags")]
			private extern static System.Int32 LibraryGetProperty_DebugOpenGLRenderFlags ();
		[DllImport ("VoxelCore", EntryPoint="LibrarySetProperty_DebugOpenGLRenderFlags")]
			private extern static void LibrarySetProperty_DebugOpenGLRenderFlags (System.Int32 value);
		/// <summary>
		/// Passed through as a single 32-bit integer without interpretation on the managed side.
		/// </summary>
		public static int DebugOpenGLRenderFlags {
			get { return LibraryGetProperty_DebugOpenGLRenderFlags (); }
			set { LibrarySetProperty_DebugOpenGLRenderFlags (value); }
		}
		/// <summary>
		/// Unlike its neighbours, this is a managed auto-property. It starts at 0, lives only in
		/// this class's static storage, and nothing in this class forwards it to the native
		/// library. Its type is int even though the name reads like a flag.
		/// </summary>
		public static int EnableExternalUpdate { get; set; }

		[DllImport ("VoxelCore", EntryPoint="LibraryGetProperty_EnablePreSorting")]
			private extern static System.Boolean LibraryGetProperty_EnablePreSorting ();
		[DllImport ("VoxelCore", EntryPoint="LibrarySetProperty_EnablePreSorting")]
			private extern static void LibrarySetProperty_EnablePreSorting (System.Boolean value);
		public static bool EnablePreSorting {
			get { return LibraryGetProperty_EnablePreSorting (); }
			set { LibrarySetProperty_EnablePreSorting (value); }
		}
		[DllImport ("VoxelCore", EntryPoint="LibraryGetProperty_EnableLod1Test")]
			private extern static System.Boolean LibraryGetProperty_EnableLod1Test ();
		[DllImport ("VoxelCore", EntryPoint="LibrarySetProperty_EnableLod1Test")]
			private extern static void LibrarySetProperty_EnableLod1Test (bool value);
		public static bool EnableLod1Test {
			get { return LibraryGetProperty_EnableLod1Test (); }
			set { LibrarySetProperty_EnableLod1Test (value); }
		}
		[DllImport ("VoxelCore", EntryPoint="LibraryGetProperty_EnableDirectionSorting")]
			private extern static System.Boolean LibraryGetProperty_EnableDirectionSorting ();
		[DllImport ("VoxelCore", EntryPoint="LibrarySetProperty_EnableDirectionSorting")]
			private extern static void LibrarySetProperty_EnableDirectionSorting (System.Boolean value);
		public static bool EnableDirectionSorting {
			get { return LibraryGetProperty_EnableDirectionSorting (); }
			set { LibrarySetProperty_EnableDirectionSorting (value); }
		}
		[DllImport ("VoxelCore", EntryPoint="LibraryGetProperty_EnableInteraction")]
			private extern static System.Boolean LibraryGetProperty_EnableInteraction ();
		[DllImport ("VoxelCore", EntryPoint="LibrarySetProperty_EnableInteraction")]
			private extern static void LibrarySetProperty_EnableInteraction (System.Boolean value);
		public static bool EnableInteraction {
			get { return LibraryGetProperty_EnableInteraction (); }
			set { LibrarySetProperty_EnableInteraction (value); }
		}

	}

	/// <summary>
	/// Serializable combined with sequential layout and Pack=1 fixes the in-memory order. flags
	/// sits at offset 0 (8 bytes) and distance at offset 8 (4 bytes), for 12 bytes in all with no
	/// padding. Under the default packing, the size would round up to 16 because of the 8-byte
	/// field. The static readonly fields below are not instance data, so they do not enter this
	/// layout.
	/// </summary>
	[Serializable]
		[StructLayout (LayoutKind.Sequential, Pack=1)]
		public struct LodSettings
	{
	/// <summary>
	/// I8 marshals the field as a signed 8-byte integer, matching Int64 exactly, so the native side
	/// must use a 64-bit flags field.
	/// </summary>
	[MarshalAs (UnmanagedType.I8)]
			public Int64 flags;
	/// <summary>
	/// R4 marshals as a 4-byte IEEE single, matching float.
	/// </summary>
	[MarshalAs (UnmanagedType.R4)]
			public float distance;
		/// <summary>
		/// Both parameters default to zero, so new LodSettings(0, 0) and new LodSettings() both
		/// produce an all-zero value: no flags set and distance 0.
		/// </summary>
		public LodSettings (Int64 flag = 0, float dist = 0)
		{
			// Structs must assign every field before the constructor returns, so both assignments
			// are required.
			flags = flag;
			distance = dist;
		}

		/// <summary>
		/// The flag values are distinct powers of two, each occupying one bit, so they combine with
		/// | and are tested with &amp;. For example, FullModelVoxels | enableRotations = 1 | 4 = 5,
		/// and (5 &amp; enableRotations) != 0 is true. Being static readonly rather than const,
		/// they cannot appear in switch case labels or attribute arguments.
		/// </summary>
		public readonly static Int64 FullModelVoxels = 1;
		/// <summary>
		/// Bit 1 (value 2). Setting it leaves the other bits untouched when combined with |.
		/// </summary>
		public readonly static Int64 enableTransparency = 2;
		/// <summary>
		/// Bit 2 (value 4). For example, flags 6 equals enableTransparency | enableRotations.
		/// </summary>
		public readonly static Int64 enableRotations = 4;
		/// <summary>
		/// Bit 3 (value 8).
		/// </summary>
		public readonly static Int64 renderCross = 8;
		/// <summary>
		/// Bit 4 (value 16).
		/// </summary>
		public readonly static Int64 hideByFlag = 16;
		/// <summary>
		/// Bit 5 (value 32).
		/// </summary>
		public readonly static Int64 oneEighth = 32;
		/// <summary>
		/// Bit 6 (value 64). With all seven named bits set, flags equals 127. Bits above this are
		/// unnamed in the struct, although the Int64 can hold them.
		/// </summary>
		public readonly static Int64 enableSoftLight = 64;
	}
	/// <summary>
	/// Holds integer constants only and is never instantiated by this code.
	/// </summary>
	public class MeshType
	{
		/// <summary>
		/// As a const, the value is compiled into each caller. Changing it requires recompiling
		/// every assembly that uses it.
		/// </summary>
		public const int Solid = 0;
		/// <summary>
		/// Differs from Solid by exactly one, so the two categories can serve as indices 0 and 1.
		/// </summary>
		public const int Trans = 1;
	}

}
