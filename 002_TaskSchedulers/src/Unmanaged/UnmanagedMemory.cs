/*
 * Provides an abstract base for reading and writing a block of unmanaged memory at byte offsets.
 * Subclasses supply the offset-taking primitives, the Address property and Dispose(bool). The
 * virtual overloads below pass offset 0 and, for strings given without a character set,
 * CharSet.Auto, then call those primitives. Offset turns a byte offset into an absolute pointer
 * based on Address. Dispose, Free and the finalizer all end in the subclass's Dispose(bool).
 */
using System;
using System.Runtime.InteropServices;

namespace MusicExtractor.Unmanaged
{
	/// <summary>
	/// アンマネージメモリを読み書きするための抽象クラスです。
	/// </summary>
	public abstract class UnmanagedMemory : IDisposable
	{

		// 抽象メンバ


		/// <summary>
		/// 指定されたオフセットから、指定されたサイズのデータを dest にコピーします。
		/// </summary>
		public abstract void ReadToPtr(IntPtr dest, int size, int offset);

		/// <summary>
		/// 指定されたオフセットから、指定された長さのバイト配列を読み取ります。
		/// </summary>
		public abstract byte[] ReadBytes(int length, int offset);

		/// <summary>
		/// 指定されたオフセットから、指定された型の構造体を読み取ります。
		/// </summary>
		public abstract object ReadStructure(Type type, int offset);

		/// <summary>
		/// 指定されたオフセットから、指定された文字セットで文字列を読み取ります。
		/// </summary>
		public abstract string ReadString(CharSet charSet, int offset);

		/// <summary>
		/// 指定されたオフセットに構造体を書き込みます。
		/// </summary>
		public abstract void Write(object value, int offset);

		/// <summary>
		/// 指定されたオフセットにバイト配列を書き込みます。
		/// </summary>
		public abstract void Write(byte[] value, int offset);

		/// <summary>
		/// 指定されたオフセットに、ptr から指定されたサイズのデータを書き込みます。
		/// </summary>
		public abstract void Write(IntPtr ptr, int size, int offset);

		/// <summary>
		/// 指定されたオフセットに、指定された文字セットで文字列を書き込み、書き込んだサイズを返します。
		/// </summary>
		public abstract int Write(string value, CharSet charSet, int offset);

		/// <summary>
		/// 指定されたオフセットから、指定されたサイズの領域を 0 で埋めます。
		/// </summary>
		public abstract void Clear(int size, int offset);

		/// <summary>
		/// このインスタンスが使用しているリソースを解放します。
		/// </summary>
		protected abstract void Dispose(bool disposing);

		/// <summary>
		/// 割り当てられているメモリの先頭アドレスを返します。
		/// </summary>
		public abstract IntPtr Address
		{
			// Offset treats IntPtr.Zero from this getter as meaning no memory is allocated or it
			// has been freed.
			get;
		}


		// コンストラクタ


		protected UnmanagedMemory()
		{
		}


		// メソッド


		/// <summary>
		/// 先頭アドレスから指定されたオフセットだけ進めたアドレスを返します。
		/// </summary>
		/// <param name="offset">オフセット（バイト単位）</param>
		/// <exception cref="InvalidOperationException">ポインタが割り当てられていないか、既に解放されている場合</exception>
		/// <exception cref="ArgumentOutOfRangeException"><paramref name="offset">offset</paramref> に 0 未満を指定した場合</exception>
		public virtual IntPtr Offset(int offset)
		{
			IntPtr address = this.Address;
			// The zero-address check runs before the offset check, so an unallocated instance
			// throws InvalidOperationException even when offset is negative.
			if (address.Equals(IntPtr.Zero))
				throw new InvalidOperationException("まだこのインスタンスにポインタが割り当てられていないか、または既に解放済みです。");
			if (offset < 0)
				throw new ArgumentOutOfRangeException(nameof(offset), offset, "0 未満にすることはできません。");
			// The sum is formed through Int64 so it works the same in 32-bit and 64-bit processes;
			// for example, address 0x1000 with offset 16 gives 0x1010.
			return new IntPtr(this.Address.ToInt64() + offset);
		}

		public virtual void ReadToPtr(IntPtr dest, int size)
		{
			ReadToPtr(dest, size, 0);
		}

		public virtual byte[] ReadBytes(int length)
		{
			return ReadBytes(length, 0);
		}

		public virtual object ReadStructure(Type type)
		{
			return ReadStructure(type, 0);
		}

		public virtual TFormatted ReadStructure<TFormatted>()
		{
			return (TFormatted)ReadStructure(typeof(TFormatted), 0);
		}

		public virtual TFormatted ReadStructure<TFormatted>(int offset)
		{
			// Callers read array elements by passing index times element size, as GetRunTimes
			// does; the cast throws InvalidCastException if the subclass returns another type.
			return (TFormatted)ReadStructure(typeof(TFormatted), offset);
		}

		public virtual string ReadString()
		{
			// Like the string Write overloads without a character set, this passes CharSet.Auto to
			// the subclass.
			return ReadString(CharSet.Auto, 0);
		}

		public virtual string ReadString(CharSet charSet)
		{
			return ReadString(charSet, 0);
		}

		public virtual void Write(object value)
		{
			Write(value, 0);
		}

		public virtual void Write(byte[] value)
		{
			Write(value, 0);
		}

		public virtual void Write(IntPtr ptr, int size)
		{
			Write(ptr, size, 0);
		}

		public virtual int Write(string value)
		{
			return Write(value, CharSet.Auto, 0);
		}

		public virtual int Write(string value, CharSet charSet)
		{
			return Write(value, charSet, 0);
		}

		public virtual void Clear(int size)
		{
			Clear(size, 0);
		}

		/// <summary>
		/// このインスタンスが使用しているリソースを解放します。
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			// Suppressing finalization stops the finalizer from calling Dispose(false) again after
			// an explicit release.
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// このインスタンスが使用しているリソースを解放します。<see cref="Dispose()"/> と同じです。
		/// </summary>
		public void Free()
		{
			// Gives the same result as calling Dispose directly.
			Dispose();
		}


		// デストラクタ


		~UnmanagedMemory()
		{
			// Passes false so the subclass can tell a finalizer call apart from an explicit
			// Dispose.
			Dispose(false);
		}
	}
}
