using System;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using MusicExtractor.Unmanaged;

namespace MusicExtractor.Unmanaged.ComHelpers
{
	/// <summary>
	/// COM コンポーネントや C++/CLI コンポーネントなどのラッパーを作るための抽象クラスです。
	/// 派生クラスはこのクラスを base(...) で初期化し、基になるインスタンスを取得するためのプロパティで
	/// ComObject を返すように実装することが推奨されます。
	/// このクラスは IDisposable を実装しています。
	/// 派生クラスでオーバーライドする場合は、オーバーライドしたメソッドから base.Dispose を呼び出して
	/// ください。
	/// </summary>
	public class ComInterfaceWrapper : CriticalFinalizerObject, IDisposable
	{
		// フィールド
		private GCHandle handle;


		// コンストラクタ


		/// <summary>
		/// 指定された COM オブジェクトでこのインスタンスを初期化します。
		/// 派生クラスは、このコンストラクタを base(...) で呼び出して初期化することが推奨されます。
		/// このクラスは、このコンストラクタに渡された comObj のハンドルを確保します。
		/// </summary>
		/// <param name="comObj">対象の COM オブジェクト</param>
		/// <exception cref="ArgumentNullException">comObj に null を指定した場合</exception>
		/// <remarks></remarks>
		public ComInterfaceWrapper(object comObj)
		{
			if (comObj == null)
				throw new ArgumentNullException(nameof(comObj), "null 参照からこのインスタンスを作ることはできません。");
			// The handle keeps comObj reachable until Dispose frees it, so the wrapper owns this
			// handle for its whole lifetime.
			this.handle = GCHandle.Alloc(comObj);
		}


		// メソッド
		/// <summary>
		/// 指定されたオブジェクトが COM オブジェクトのときだけ、その参照カウントを減らします。
		/// マネージ オブジェクトと null には何もしません。
		/// </summary>
		/// <param name="comObj">解放するオブジェクト</param>
		/// <returns>参照カウントの新しい値。COM オブジェクトでないときは 0</returns>
		public static int ReleaseComObject(object comObj)
		{
			if (comObj != null && Marshal.IsComObject(comObj))
				return Marshal.ReleaseComObject(comObj);
			return 0;
		}



		/// <summary>
		/// 指定された HRESULT が失敗を示す値のとき、そのエラーコードから CLR の例外を産出します
		/// </summary>
		/// <param name="result">検証する HRESULT 値</param>
		public void CheckHR(HResult result)
		{
			CheckHR((int)result);
		}

		/// <summary>
		/// 指定された HRESULT が失敗を示す値のとき、そのエラーコードから CLR の例外を産出します
		/// </summary>
		/// <param name="hResult">検証する HRESULT 値</param>
		public void CheckHR(int hResult)
		{
			// Any nonzero value is passed on, but ThrowExceptionForHR throws only for negative
			// failure codes, so success codes such as 1 (False) return normally.
			if (hResult != 0)
				Marshal.ThrowExceptionForHR(hResult);
		}

		/// <summary>
		/// ラップしている COM オブジェクトを返します。
		/// </summary>
		/// <returns>ラップしている COM オブジェクト</returns>
		public object Instance
		{
			get
			{
				// A freed handle or a cleared target both mean the wrapper was disposed, so
				// callers get ObjectDisposedException instead of null.
				if (!this.handle.IsAllocated || this.handle.Target == null)
					throw new ObjectDisposedException("", "既にこのオブジェクトは破棄されています。");
				return this.handle.Target;
			}
		}


		// IDisposable の Dispose メソッドの実装


		/// <summary>
		/// ComObj に割り当てたアンマネージリソースを解放し、選択的に disposing が true の場合マネージリソースも解放します。
		/// </summary>
		/// <param name="disposing">true の場合、Dispose メソッドから呼び出された場合です。false の場合、ファイナライザから呼び出された場合です。</param>
		/// <remarks></remarks>
		protected virtual void Dispose(bool disposing)
		{
			// Free clears IsAllocated on this field, so a second Dispose call does nothing.
			if (this.handle.IsAllocated)
			{
				if (this.handle.Target != null)
				{
					// This releases only if the target is a COM object; a managed target is left
					// alone.
					ReleaseComObject(this.handle.Target);
				}
				if (disposing)
				{
					// マネージリソースの再利用やダブル解放が起こらないように null 参照を再度割り当てます
					this.handle.Target = null;
				}
				this.handle.Free();
			}
		}

		/// <summary>
		/// このオブジェクトが使用しているリソースを解放します。
		/// </summary>
		/// <remarks></remarks>
		public void Dispose()
		{
			Dispose(true);
			// Dispose(true) has already freed the handle, so the finalizer must not run again.
			GC.SuppressFinalize(this);
		}


		// デストラクタ


		/// <summary>
		/// このオブジェクトが破棄される前にリソースを解放します。
		/// このメソッドはファイナライザです。
		/// 解放処理を変更したいときは、かわりに Dispose メソッドをオーバーライドしてください。
		/// </summary>
		/// <remarks></remarks>
		~ComInterfaceWrapper()
		{
			// As a CriticalFinalizerObject, this finalizer runs after ordinary finalizers
			// collected in the same pass.
			Dispose(false);
		}


	}

}
