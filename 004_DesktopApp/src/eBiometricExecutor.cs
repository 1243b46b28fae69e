/*
 * Checks the user's fingerprint for the lock page through the Windows Biometric Framework (winbio):
 * whether a reader of the type is present, one check at a time and its result, and a count of
 * failed checks that locks the executor against brute force. Shutdown closes the executors still
 * open when the app exits.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using winbio;
using static winbio.Types;

namespace DesktopApp
{
	class eBiometricExecutor : IDisposable
	{
		// после стольких несовпадений подряд проверка блокируется (защита от перебора)
		private const int MAX_FAIL_COUNT = 5;

		private static readonly List<eBiometricExecutor> executors = new List<eBiometricExecutor>();

		private readonly WINBIO_BIOMETRIC_TYPE type;
		private eBioState state;
		private eBioUnavailableReason unavailableReason;
		private int failCount;

		public event Action<eBioState, eBioState> OnStateChanged;
		public event Action<eVerifyResult, HRESULT> OnFingerPrintResult;

		private eBiometricExecutor(WINBIO_BIOMETRIC_TYPE _type)
		{
			type = _type;
			// без считывателя проверка недоступна
			if (BiometricUnits.Count(type) > 0)
			{
				state = eBioState.WAIT_ROUTINE;
				unavailableReason = eBioUnavailableReason.NONE;
			}
			else
			{
				state = eBioState.UNAVAILABLE;
				unavailableReason = eBioUnavailableReason.NO_SENSORS;
			}
		}

		public eBioState State => state;

		// почему проверка недоступна (NONE - доступна)
		public eBioUnavailableReason UnavailableReason => unavailableReason;

		public static eBiometricExecutor Get(WINBIO_BIOMETRIC_TYPE _type)
		{
			var executor = new eBiometricExecutor(_type);
			executors.Add(executor);
			return executor;
		}

		// закрывает все открытые при выходе из приложения
		public static void Shutdown()
		{
			foreach (var executor in executors.ToArray())
			{
				executor.Dispose();
			}
		}

		// запускает проверку отпечатка, результат придет в OnFingerPrintResult
		public HRESULT VerifyFingerPrint()
		{
			if (state != eBioState.WAIT_ROUTINE)
			{
				return HRESULT.E_FAIL;
			}

			HRESULT hr = BiometricUnits.Verify(type, OnVerifyCompleted);
			if (hr == HRESULT.S_OK)
			{
				SetState(eBioState.WAIT_VERIFY_RESULT);
			}

			return hr;
		}

		public void ClearFailCount()
		{
			failCount = 0;
		}

		// результат приходит из потока winbio
		private void OnVerifyCompleted(eVerifyResult _result, HRESULT _error)
		{
			Application.Current?.Dispatcher.BeginInvoke(new Action(() => VerifyCompleted(_result, _error)));
		}

		private void VerifyCompleted(eVerifyResult _result, HRESULT _error)
		{
			if (state != eBioState.WAIT_VERIFY_RESULT)
			{
				return;
			}

			if (_result.SuccessVerify)
			{
				failCount = 0;
			}
			else if (_error == HRESULT.WINBIO_E_NO_MATCH)
			{
				failCount++;
			}

			OnFingerPrintResult?.Invoke(_result, _error);

			// закрыт обработчиком результата
			if (state != eBioState.WAIT_VERIFY_RESULT)
			{
				return;
			}

			if (_result.SuccessVerify)
			{
				SetState(eBioState.NONE);
			}
			else if (failCount >= MAX_FAIL_COUNT)
			{
				SetState(eBioState.LOCKED_BY_BRUTE_FORCE);
			}
			else
			{
				SetState(eBioState.WAIT_ROUTINE);
			}
		}

		private void SetState(eBioState _state)
		{
			eBioState old = state;
			state = _state;
			OnStateChanged?.Invoke(old, _state);
		}

		public void Dispose()
		{
			if (state == eBioState.CLOSED)
			{
				return;
			}

			executors.Remove(this);
			SetState(eBioState.CLOSED);
		}
	}
}
