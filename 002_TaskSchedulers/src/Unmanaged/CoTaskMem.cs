using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace MusicExtractor.Unmanaged
{
    /// <summary>
    /// CoTaskMemAlloc() 関数および CoTaskMemFree() 関数によって、タスク単位にメモリの割り当て及びメモリの割り当て解除をあつかいます。
    /// </summary>
    public sealed class CoTaskMem : SimpleMemory
    {
        /// <summary>
        /// <see cref="CoTaskMem"/> が確保しているメモリポインタ。<see cref="CoTaskMem.Address"/> プロパティを参照。
        /// </summary>
        IntPtr address;

        /// <summary>
        /// 実体のためのメモリブロックの先頭のポインタを取得
        /// </summary>
        public override IntPtr Address
        {
            get
            {
                return this.address;
            }
        }

        /// <summary>
        /// 新たなメモリを確保し、新たな <see cref="CoTaskMem"/> インスタンスを初期化します。
        /// </summary>
        /// <param name="size">確保するメモリブロックの大きさ、バイト単位。</param>
        public CoTaskMem(int size)
        {
            // The block is not zero-initialised. Allocation failure throws OutOfMemoryException.
            this.address = Marshal.AllocCoTaskMem(size);
        }

        /// <summary>
        /// 指定された位置にある既存のメモリを使用し、<see cref="CoTaskMem"/> の新たなインスタンスに割り当てます。
        /// </summary>
        /// <param name="ptr">割り当てられたメモリ実体のポインタ。</param>
        public CoTaskMem(IntPtr ptr)
        {
            // The instance takes ownership, and Dispose frees ptr with FreeCoTaskMem. So ptr must
            // come from the COM task allocator and must not be freed anywhere else.
            this.address = ptr;
        }

        #region Operator Definitions

        /// <summary>
        /// <see cref="IntPtr"/> から <see cref="CoTaskMem"/> 型インスタンスに、暗黙的な型変換を行います。
        /// </summary>
        /// <param name="ptr"><see cref="CoTaskMem"/> 型にキャストする <see cref="IntPtr"/> インスタンス。</param>
        /// <returns>キャストされた結果、新たに生成された <see cref="CoTaskMem"/> インスタンス。</returns>
        public static implicit operator CoTaskMem(IntPtr ptr)
        {
            // Each conversion creates a new owner. Converting the same pointer twice gives two
            // instances that will both free it.
            return new CoTaskMem(ptr);
        }
        /// <summary>
        /// <see cref="CoTaskMem"/> から <see cref="IntPtr"/> 型インスタンスに、暗黙的な型変換を行います。
        /// </summary>
        /// <param name="mem"><see cref="IntPtr"/> 型にキャストする <see cref="CoTaskMem"/> インスタンス。</param>
        /// <returns>キャストされた結果、新たに生成された <see cref="IntPtr"/> インスタンス。</returns>
        public static implicit operator IntPtr(CoTaskMem mem)
        {
            // Ownership stays with mem, so the returned pointer is invalid once mem is disposed.
            return mem.Address;
        }

        #endregion

        /// <summary>
        /// 確保されているメモリを解放します。
        /// </summary>
        /// <param name="disposing">マネージリソースも解放する場合は true。</param>
        protected override void Dispose(bool disposing)
        {
            // The zero check and the reset below make a second Dispose do nothing. This also
            // covers an instance made from IntPtr.Zero. Without the reset, the block would be
            // freed twice.
            if (!this.Address.Equals(IntPtr.Zero))
            {
                Marshal.FreeCoTaskMem(this.Address);
                this.address = IntPtr.Zero;
            }
        }

        #region Functions

        /// <summary>
        /// 新たなメモリ実体を取得し、新たな CoTaskMem インスタンスに割り当てます。新たな実体の中に、割り当て元の実体のコピーを行います。
        /// </summary>
        /// <param name="value">マネージド文字列。</param>
        /// <returns>生成された <see cref="CoTaskMem"/> オブジェクト。</returns>
        /// <exception cref="System.ArgumentNullException"><paramref name="value"/> に null が渡された。</exception>
        public static CoTaskMem FromString(string value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value", "null を指定することはできません。");
            }
            return new CoTaskMem(Marshal.StringToCoTaskMemAuto(value));
        }

        /// <summary>
        /// 新たなメモリ実体を取得し、新たな CoTaskMem インスタンスに割り当てます。新たな実体の中に、割り当て元の実体のコピーを行います。
        /// </summary>
        /// <param name="value">マネージド文字列。</param>
        /// <param name="charSet">文字列に存在する文字をどのように見なすか。<see cref="System.Runtime.InteropServices.CharSet" />。</param>
        /// <returns>生成された <see cref="CoTaskMem"/> オブジェクト。</returns>
        /// <exception cref="System.ArgumentNullException"><paramref name="value"/> に null が渡された。</exception>
        /// <exception cref="InvalidEnumArgumentException"><paramref name="charSet"/> に <see cref="System.Runtime.InteropServices.CharSet"/> で定義されているメンバ以外が指定された。</exception>
        public static CoTaskMem FromString(string value, CharSet charSet)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value", "null を指定することはできません。");
            }

            switch (charSet)
            {
                case CharSet.Auto: return FromString(value);
                // Writes UTF-16 with a terminating null character.
                case CharSet.Unicode: return new CoTaskMem(Marshal.StringToCoTaskMemUni(value));
                case CharSet.Ansi:
                // None is marshalled the same way as Ansi.
                case CharSet.None: return new CoTaskMem(Marshal.StringToCoTaskMemAnsi(value));
                default: throw new InvalidEnumArgumentException("charSet", (int)charSet, typeof(CharSet));
            }
        }

        /// <summary>
        /// 新たなメモリ実体を取得し、新たな CoTaskMem インスタンスに割り当てます。新たな実体の中に、割り当て元の実体のコピーを行います。
        /// </summary>
        /// <param name="value">managed 構造体。</param>
        /// <returns>引数に渡された managed 構造体のコピーが格納された、新たな <see cref="CoTaskMem"/> インスタンス。</returns>
        /// <exception cref="ArgumentNullException"><paramref name="value"/> に null が渡された。</exception>
        public static CoTaskMem FromStructure(object value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value", "null を指定することはできません。");
            }

            // Size is the unmanaged marshalled size of the value's runtime type, which may differ
            // from its managed size.
            IntPtr ptr = Marshal.AllocCoTaskMem(Marshal.SizeOf(value));
            // fDeleteOld is false because the fresh block holds no earlier structure. Passing true
            // would try to release whatever pointers the uninitialised bytes happen to contain.
            Marshal.StructureToPtr(value, ptr, false);
            return new CoTaskMem(ptr);
        }

        /// <summary>
        /// 新たなメモリ実体を取得し、新たな CoTaskMem インスタンスに割り当てます。新たな実体の中に、割り当て元の実体のコピーを行います。
        /// </summary>
        /// <param name="value">割り当てるメモリブロックのコピーを実体に格納する対象の <see cref="byte"/> 配列。</param>
        /// <returns>引数に渡された <see cref="byte"/> 配列のコピーが格納された、新たな <see cref="CoTaskMem"/> インスタンス。</returns>
        /// <exception cref="ArgumentNullException"><paramref name="value"/> に null が渡された。</exception>
        public static CoTaskMem FromBytes(byte[] value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value", "null を指定することはできません。");
            }

            IntPtr ptr = Marshal.AllocCoTaskMem(value.Length);
            // Copies exactly Length bytes, with no terminator added.
            Marshal.Copy(value, 0, ptr, value.Length);
            return new CoTaskMem(ptr);
        }

        #endregion
    }
}
