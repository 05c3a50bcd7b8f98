/*
 * Wraps creation and release of a COM OCR engine object. The static constructor runs once and
 * keeps the engine DLL path only if that file exists under the common program files folder and its
 * major file version is 10; otherwise the path is null and IsFREngine10DllAvailable reports false.
 * Each instance creates the engine lazily on the first Engine read and releases the engine, its
 * loader and pending finalizers in Dispose, so callers wrap use in a using block as FRECaps does.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;

using FREngine;

namespace OCR.Engines.FR10
{
	internal class FREngine10Loader : IDisposable
	{
		private static string SN = "XXXX-XXXX-XXXX-XXXX-XXXX-XXXX";
		private static string FREngine10DllPath;
		private IEngine engine;
		private FREngine.OutprocLoaderClass inprocLoader;

		private delegate uint GetEngineObject1(Byte[] devSN, string reserved1, string reserved2, ref IEngine engine);
		private delegate uint DeinitializeEngine1();

		[DllImport("Kernel32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "FreeLibrary")]
		private static extern int FreeLibrary(IntPtr hModule);

		[DllImport("Kernel32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "LoadLibrary")]
		private static extern IntPtr LoadLibrary(string dllName);

		[DllImport("Kernel32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "LoadLibraryEx")]
		private static extern IntPtr LoadLibraryEx(string dllName, IntPtr hFile, int flags);

		[DllImport("Kernel32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "GetProcAddress")]
		private static extern GetEngineObject1 GetProcAddress1(IntPtr hModule, string funcName);

		[DllImport("Kernel32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "GetProcAddress")]
		private static extern DeinitializeEngine1 GetProcAddress2(IntPtr hModule, string funcName);
		
		[DllImport("FREngine.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint="GetEngineObject")]
		private static extern uint GetEngineObject(string devSN, string reserved1, string reserved2, ref IEngine engine);

		static FREngine10Loader()
		{
			FREngine10DllPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles) + "\\GalviVel\\OCR10\\FREngine.dll";
			if(!File.Exists(FREngine10DllPath)) {
                FREngine10DllPath = null;
			}
			
			try
			{
                DebugMessage("before check version");
				if (!string.IsNullOrEmpty(FREngine10DllPath))
				{
					FileVersionInfo vi  = FileVersionInfo.GetVersionInfo(FREngine10DllPath);

					// A DLL whose major file version is not 10, or any failure while reading its
					// version, clears the path so the engine counts as unavailable.
					if (vi.FileMajorPart != 10)
					{
						FREngine10DllPath = null;
					}
				}
				DebugMessage("after check version");
			}
			catch
			{
				FREngine10DllPath = null;
			}
		}

        private static void DebugMessage(string s)
        {
        }	

		/// <summary>
		/// Creates the engine through the loader and requires a current licence. Licence failures
		/// are wrapped as EngineNotAvailable. Any failure releases the loader and engine before
		/// rethrowing, so a later Engine access starts again from scratch.
		/// </summary>
		private void InitEngine()
		{
			try
			{
				DebugMessage("Path:" + FREngine10DllPath);
				inprocLoader = new FREngine.OutprocLoaderClass();
				// A null engine is turned into an exception so that the outer handlers free the
				// loader already created.
				engine = inprocLoader.GetEngineObject(SN, null, null);
				if (engine == null)
				{
					throw new ArgumentNullException("engine");
				}
				try
				{
					try
					{
						// Reading CurrentLicense may itself throw. Both that case and a null
						// licence end up as the same EngineNotAvailable error.
						if (engine.CurrentLicense == null)
							throw new Exception(OCR.Engines.FR10.Properties.Resources.strEngineLicense);
					}
					catch (Exception ex)
					{
						throw new Exception("CurrentLicense threw an exception." + ex.Message, ex);
					}
				}
				catch (Exception ex)
				{
					throw new OCREngineException(OCREngineError.EngineNotAvailable, "3", ex);
				}		
			}
			catch (COMException ex)
			{
				FreeEngine();
				throw ex;
			}
			catch (Exception ex)
			{
				FreeEngine();
				throw ex;
			}
		}

		public FREngine10Loader()
		{
			// The instance constructor does no engine work; creation waits for the first Engine
			// read.
			bool b = IsFREngine10DllAvailable; // force initialization of static var
		}

		public IEngine Engine
		{
			get
			{
				if (engine == null)
					InitEngine();
				return engine;
			}
		}

		public static bool IsFREngine10DllAvailable
		{
			get
			{
				return (FREngine10DllPath != null);
			}
		}

		/// <summary>
		/// Each release step has its own catch, so a failing engine release still lets the loader
		/// unload; the finally nulls both fields, so a second call finds nothing to release.
		/// </summary>
		private void FreeEngine()
		{
			try
			{
				try
				{
					if (engine != null)
						Marshal.FinalReleaseComObject(engine);
				}
				catch{}				

				try
				{
					if (inprocLoader != null)
						inprocLoader.ExplicitlyUnload();
				}
				catch{}
			}
			finally
			{
				inprocLoader = null;
				engine = null;
				CollectGarbage();
			}
		}

		/// <summary>
		/// Forces a collection and runs pending finalizers before returning, so objects dropped by
		/// the release steps are finalized now; errors from either call are ignored.
		/// </summary>
		void CollectGarbage()
		{
			try
			{
				GC.Collect();
			}catch{}
			try
			{
				GC.WaitForPendingFinalizers();
			}catch{}
		}



		/// <summary>
		/// Dispose leaves the object reusable: a later Engine read finds engine null and builds a
		/// new engine.
		/// </summary>
		public void Dispose()
		{			
			FreeEngine();
		}
	}
}
