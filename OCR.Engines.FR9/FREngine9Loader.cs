/*
 * Finds a version 9 FREngine.dll once per process, loads it when first needed and hands out its
 * engine object. The static constructor tries two folders under Common Program Files, then an
 * install folder read from the registry. It keeps the path only if the file's major version is 9,
 * and a null path means the engine is unavailable. Reading Engine loads the library, resolves
 * GetEngineObject and DeinitializeEngine, creates the engine and checks that it reports a current
 * license. Dispose releases the COM object, calls DeinitializeEngine and then frees the library,
 * so the module is unloaded only after its objects are gone.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using FREngine;
using Microsoft.Win32;
using OCR.Engines;

namespace OCR.Engines.FR9
{
	internal class FREngine9Loader : IDisposable
	{
		/// <summary>
		/// Signature of the exported GetEngineObject, with the serial passed as a byte array;
		/// InitEngine fills it with the UTF-16 bytes of SN.
		/// </summary>
		private delegate System.UInt32 GetEngineObject1(byte[] devSN, string reserved1, string reserved2, ref FREngine.IEngine engine);
		private delegate System.UInt32 DeinitializeEngine1();
		[DllImport("Kernel32.dll")]
		static extern int FreeLibrary(IntPtr hModule);
		[DllImport("Kernel32.dll")]
		static extern IntPtr LoadLibrary([MarshalAs(UnmanagedType.LPStr)]string dllName);
		[DllImport("Kernel32.dll")]
		static extern IntPtr LoadLibraryEx([MarshalAs(UnmanagedType.LPStr)]string dllName, IntPtr hFile, int flags);
		/// <summary>
		/// GetProcAddress is imported twice with different delegate return types, so the marshaller
		/// turns each export address into a callable delegate, and a missing export comes back as
		/// null.
		/// </summary>
		[DllImport("Kernel32.dll", EntryPoint = "GetProcAddress")]
		private static extern GetEngineObject1 GetProcAddress1(IntPtr hModule, String funcName);
		[DllImport("Kernel32.dll", EntryPoint = "GetProcAddress")]
		private static extern DeinitializeEngine1 GetProcAddress2(IntPtr hModule, String funcName);
		[DllImport("FREngine.dll", CharSet = CharSet.Unicode)]
		static extern UInt32 GetEngineObject([MarshalAs(UnmanagedType.LPWStr)]String devSN, String reserved1, String reserved2, ref FREngine.IEngine engine);

		private static String SN;
		private FREngine.IEngine engine = null;
		private static string FREngine9DllPath;
		private IntPtr _hMod = IntPtr.Zero;
		private DeinitializeEngine1 _de = null;

		static FREngine9Loader()
		{
			SN = "<FREngine serial number>";
			frDlls = new Dictionary<int, IntPtr>();
			FREngine9DllPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles) + @"\MAYComputer\OCR\FREngine.dll";

			if (String.IsNullOrEmpty(FREngine9DllPath) || !File.Exists(FREngine9DllPath))
			{
				FREngine9DllPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles) + @"\MAYComputer\OCR9\FREngine.dll";
			}

			if (!File.Exists(FREngine9DllPath))
			{
				try
				{
					// A value that is missing or not a string becomes null through the cast;
					// otherwise the DLL is expected in the Bin subfolder.
					FREngine9DllPath = Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\ABBYY\Setup", "INSTALLDIR", null) as string;
					if (FREngine9DllPath != null)
					{
						FREngine9DllPath += @"\Bin\FREngine.dll";
						if (!File.Exists(FREngine9DllPath))
							FREngine9DllPath = null;
					}
				}
				catch (System.Security.SecurityException)
				{
					FREngine9DllPath = null;
				}
				catch (IOException)
				{
					FREngine9DllPath = null;
				}
				catch (ArgumentException)
				{
					FREngine9DllPath = null;

				}
			}

			try
			{
				if (!string.IsNullOrEmpty(FREngine9DllPath))
				{
					System.Diagnostics.FileVersionInfo fviDLLVersion = System.Diagnostics.FileVersionInfo.GetVersionInfo(FREngine9DllPath);
					// Any file whose major version is not 9 is rejected, and so is any failure to
					// read its version.
					if (fviDLLVersion.FileMajorPart != 9)
					{
						FREngine9DllPath = null;
					}
				}
			}
			catch
			{
				FREngine9DllPath = null;
			}
		}

		private void InitEngine()
		{
			try
			{
				IntPtr hMod = IntPtr.Zero;
				GetEngineObject1 ge = null;
				// Flag 8 is LOAD_WITH_ALTERED_SEARCH_PATH, so the engine's dependent DLLs resolve
				// from its own Bin folder, not the process folder. A retry after a failed attempt
				// uses the module that attempt loaded.
				hMod = _hMod != IntPtr.Zero ? _hMod : LoadLibraryEx(FREngine9DllPath, IntPtr.Zero, 8);
				ge = GetProcAddress1(hMod, "GetEngineObject");
				if (ge == null)
				{
					throw new COMException();
				}
				_de = GetProcAddress2(hMod, "DeinitializeEngine");
				_hMod = hMod;
				// A nonzero return is an error code; on success the engine arrives through the ref
				// argument.
				System.UInt32 nResult = ge(Encoding.Unicode.GetBytes(SN), null, null, ref engine);
				if (nResult != 0)
					throw new System.Exception("GetEngineObject returned: " + nResult.ToString());
				if (null == engine)
					throw new System.ArgumentNullException("engine");

				#region Check license

				// Any failure of the license check, including a null CurrentLicense, surfaces as
				// an OCREngineException with code "3" and the original error as its inner
				// exception.
				try
				{
					try
					{
						if (null == engine.CurrentLicense)
						{
							throw new Exception(Properties.Resources.strEngineLicense);
						}
					}
					catch (Exception ex)
					{
						throw new Exception("CurrentLicense threw an exception." + ex.Message, ex);
					}
				}
				catch (Exception ex)
				{
					throw new OCREngineException(OCREngineError.Unknown, "3", ex);
				}

				#endregion

			}
			catch (COMException cex)
			{
				throw cex;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		public FREngine9Loader()
		{
			// Only the static path search has run at this point; the library is not loaded until
			// Engine is first read.
			bool ok = IsFREngine9DllAvailable;
		}

		public FREngine.IEngine Engine
		{
			get
			{
				// Loading happens on first read only; once engine is set, later reads return the
				// same object without reloading.
				if (null == engine)
				{
					InitEngine();
				}
				return engine;
			}
		}
		public static bool IsFREngine9DllAvailable
		{
			get
			{
				return FREngine9DllPath != null;
			}
		}

		/// <summary>
		/// Each step has its own try, so a failure in one still lets the later steps run.
		/// </summary>
		private void FreeEngine()
		{
			try
			{
				try
				{
					if (engine != null)
					{
						Marshal.FinalReleaseComObject(engine);
					}
				}
				catch { }

				try
				{
					if (_de != null)
					{
						_de();
					}
				}
				catch { }

				try
				{
					if (_hMod != IntPtr.Zero)
					{
						FreeLibrary(_hMod);
					}
				}
				catch { }
				finally
				{
					// Cleared even if FreeLibrary throws, so a second Dispose never frees the same
					// handle twice nor calls into the unloaded module.
					_hMod = IntPtr.Zero;
					_de = null;
				}

			}
			finally
			{
				engine = null;
				// Runs a collection after the engine reference is dropped.
				CollectGarbage();
			}
		}
		private static Dictionary<int, IntPtr> frDlls;

		private void CollectGarbage()
		{
			try
			{
				GC.Collect();
			}
			catch { }

		}
		public void Dispose()
		{
			FreeEngine();
		}


	}
}
