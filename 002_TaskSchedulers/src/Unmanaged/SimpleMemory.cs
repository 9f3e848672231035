using System;
using System.Text;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace MusicExtractor.Unmanaged
{
    /// <summary>
    /// 単純なメモリを使用する必要があるときに使用する、抽象クラスです。
    /// </summary>
    public abstract class SimpleMemory : UnmanagedMemory
    {
        /// <summary>
        /// アンマネージメモリ上のメモリブロックをコピーし、指定した先に移動します。
        /// </summary>
        /// <param name="dest">移動先へのポインタ。</param>
        /// <param name="source">移動元へのポインタ。</param>
        /// <param name="size">バイト単位による、移動するブロックのサイズ。</param>
        [DllImport("kernel32.dll", EntryPoint = "RtlMoveMemory", SetLastError = true)]
        static extern void MoveMemory(IntPtr dest, IntPtr source, IntPtr size);

        /// <summary>
        /// The constructor is protected so only derived types can create the memory block.
        /// </summary>
        protected SimpleMemory()
        {
        }

        #region Operator Definitions

        /// <summary>
        /// <see cref="SimpleMemory"/> から、<see cref="IntPtr"/> 型のインスタンスに暗黙的な型変換を行います。
        /// </summary>
        /// <param name="mem"><see cref="IntPtr"/> 型に変換する <see cref="SimpleMemory"/> インスタンス。</param>
        /// <returns><paramref name="mem"/> から取得した <see cref="IntPtr"/> インスタンス。</returns>
        public static implicit operator IntPtr(SimpleMemory mem)
        {
            // mem must not be null, because reading Address from a null reference throws
            // NullReferenceException instead of giving IntPtr.Zero.
            return mem.Address;
        }

        #endregion

        #region Functions

        /// <summary>
        /// メモリの内容を、任意に選択したアンマネージメモリに転送します。
        /// </summary>
        /// <param name="dest">転送し、書き込むアンマネージポインタ。</param>
        /// <param name="size"><paramref name="dest"/> に確保されているメモリの大きさ、転送するバイト数。</param>
        /// <param name="offset">長さ参照時において、offsetBase プロパティの値に加えられる符号付きのオフセット。</param>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="size"/> に 0 より小さい値が指定された。</exception>
        /// <exception cref="ArgumentException"><paramref name="offset"/>にメモリブロックの範囲外のオフセットが指定された。</exception>
        public override void ReadToPtr(IntPtr dest, int size, int offset)
        {
            if (size < 0)
            {
                throw new ArgumentOutOfRangeException("size", size, "サイズを 0 よりも小さくすることはできません。");
            }
            // The size is passed as a pointer-sized count. RtlMoveMemory copies correctly even
            // when the source and destination overlap, and a size of 0 copies nothing.
            MoveMemory(dest, this.Offset(offset), new IntPtr(size));
        }


        /// <summary>
        /// メモリブロックから、byte 配列を生成します。
        /// </summary>
        /// <param name="length">実体を持つメモリブロックの大きさ以下の、byte 配列の大きさを指定します。</param>
        /// <param name="offset">このメモリブロック以下に統一されているメモリブロックの場合、参照を行わない offset プロパティが指定する数まで参照可能なオフセットを指定します。</param>
        /// <returns><paramref name="length"/>、<paramref name="offset"/> に従って<see cref="Byte"/>、<see cref="SByte"/> 型から構成された配列。</returns>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="length"/> に 0 より小さい値が指定された。</exception>
        /// <exception cref="ArgumentException"><paramref name="offset"/>にメモリブロックの範囲外のオフセットが指定された。</exception>
        public override byte[] ReadBytes(int length, int offset)
        {
            if (length < 0)
            {
                throw new ArgumentOutOfRangeException("length", length, "長さを 0 よりも小さくすることはできません。");
            }
            var dest = new byte[length];
            // An empty read returns at once, so Offset is never called for it.
            if (length == 0)
                return dest;
            Marshal.Copy(this.Offset(offset), dest, 0, length);
            return dest;
        }

        /// <summary>
        /// アンマネージメモリからデータを読み、それを新しく生成した構造体に格納します。
        /// </summary>
        /// <param name="type">アンマネージメモリ上のデータを格納する型を示す <see cref="Type"/> 値。</param>
        /// <param name="offset">長さ参照時において、offsetBase プロパティの値に加えられる符号付きのオフセット。</param>
        /// <returns>アンマネージメモリ上のデータを格納した構造体。</returns>
        /// <exception cref="ArgumentException"><paramref name="type"/> が null である。</exception>
        public override object ReadStructure(Type type, int offset)
        {
            // A null type makes PtrToStructure throw ArgumentNullException, which is an
            // ArgumentException.
            return Marshal.PtrToStructure(this.Offset(offset), type);
        }

        /// <summary>
        /// アンマネージメモリからデータを読み、指定した型の構造体に格納します。
        /// </summary>
        /// <typeparam name="TFormatted">アンマネージメモリ上のデータを格納する構造体のための、型の名前。</typeparam>
        /// <returns>アンマネージメモリ上のデータを格納した構造体。</returns>
        public override TFormatted ReadStructure<TFormatted>()
        {
            // This goes through the implicit IntPtr conversion, so it reads at Address with no
            // offset.
            return (TFormatted)Marshal.PtrToStructure(this, typeof(TFormatted));
        }

        /// <summary>
        /// アンマネージメモリからデータを読み、指定した型の構造体に格納します。
        /// </summary>
        /// <typeparam name="TFormatted">アンマネージメモリ上のデータを格納する構造体のための、型の名前。</typeparam>
        /// <param name="offset">長さ参照時において、offsetBase プロパティの値に加えられる符号付きのオフセット。</param>
        /// <returns>アンマネージメモリ上のデータを格納した構造体。</returns>
        public override TFormatted ReadStructure<TFormatted>(int offset)
        {
            return (TFormatted)Marshal.PtrToStructure(this.Offset(offset), typeof(TFormatted));
        }

        /// <summary>
        /// アンマネージ、null 文字で終了しているメモリから String を読み込みます。
        /// <paramref name="charSet"/> 引数によって、文字列を読み込む際に指定する文字セットを、決めます。
        /// </summary>
        /// <param name="charSet">ポインタの値を用いて文字列を読み込む際に使用するアンマネージメモリの値。</param>
        /// <param name="offset">長さ参照時において、offsetBase プロパティの値に加えられる符号付きのオフセット。</param>
        /// <returns>メモリブロックから作成した String オブジェクト。</returns>
        /// <exception cref="InvalidEnumArgumentException"><paramref name="charSet"/> に <see cref="CharSet"/> で定義されているメンバ以外が指定された。</exception>
        public override string ReadString(CharSet charSet, int offset)
        {
            switch (charSet)
            {
                // Each case reads up to the first null terminator. Auto follows the platform's
                // default character size.
                case CharSet.Auto: return Marshal.PtrToStringAuto(this.Offset(offset));
                case CharSet.Unicode: return Marshal.PtrToStringUni(this.Offset(offset));
                case CharSet.Ansi:
                // None is treated the same as Ansi, matching the string Write overload.
                case CharSet.None: return Marshal.PtrToStringAnsi(this.Offset(offset));
                default: throw new InvalidEnumArgumentException("charSet", (int)charSet, typeof(CharSet));
            }
        }

        /// <summary>
        /// アンマネージメモリ上に、managd オブジェクトのデータを格納します。
        /// </summary>
        /// <param name="value">メモリブロックを格納する対象のオブジェクトの名前。ちなみに、<paramref name="value"/> に null を指定すると、<see cref="IntPtr.Zero"/> が垂れ流されます。</param>
        /// <param name="offset">長さ参照時において、offsetBase プロパティの値に加えられる符号付きのオフセット。</param>
        public override void Write(object value, int offset)
        {
            // A null value writes one pointer-sized zero (4 or 8 bytes), not a whole structure.
            if (value == null)
            {
                Marshal.WriteIntPtr(this.Offset(offset), IntPtr.Zero);
                return;
            }
            // Because fDeleteOld is true, sub-allocations referenced by the old content are freed
            // first. The target must therefore hold a structure of the same type written earlier,
            // or zeroed memory.
            Marshal.StructureToPtr(value, this.Offset(offset), true);
        }

        /// <summary>
        /// アンマネージメモリ上に、byte 配列のデータを格納します。
        /// </summary>
        /// <param name="value">プロパティが格納する対象の byte 配列。</param>
        /// <param name="offset">長さ参照時において、offsetBase プロパティの値に加えられる符号付きのオフセット。</param>
        public override void Write(byte[] value, int offset)
        {
            // A null array throws when Length is read. An empty array copies nothing.
            Marshal.Copy(value, 0, this.Offset(offset), value.Length);
        }

        /// <summary>
        /// <paramref name="ptr"/> へのポインタから <paramref name="size"/> 分のデータを、<see cref="IntPtr"/> インスタンスが示すメモリブロック上のオフセットに格納します。
        /// </summary>
        /// <param name="ptr">インスタンスが新たなメモリブロックを格納するためのアンマネージポインタ。</param>
        /// <param name="size">新たに格納するメモリのサイズ。</param>
        /// <param name="offset">長さ参照時において、offsetBase プロパティの値に加えられる符号付きのオフセット。</param>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="size"/> に 0 以下の値が指定された。</exception>
        /// <exception cref="ArgumentException"><paramref name="offset"/>にメモリブロックの範囲外のオフセットが指定された。</exception>
        public override void Write(IntPtr ptr, int size, int offset)
        {
            // Unlike ReadToPtr, a size of 0 is rejected here.
            if (size <= 0)
            {
                throw new ArgumentOutOfRangeException("size", size, "サイズを 0 以下にすることはできません。");
            }

            MoveMemory(this.Offset(offset), ptr, new IntPtr(size));
        }

        /// <summary>
        /// アンマネージメモリ上に、String オブジェクトのデータを格納します。
        /// </summary>
        /// <param name="value">メモリブロックを格納する対象の <see cref="String"/> 値。</param>
        /// <param name="charSet">ポインタの値を用いて文字列を読み込む際に使用するアンマネージメモリの値。</param>
        /// <param name="offset">長さ参照時において、offsetBase プロパティの値に加えられる符号付きのオフセット。</param>
        /// <returns>文字列を保持するために使用された実体の大きさ。</returns>
        /// <exception cref="InvalidEnumArgumentException"><paramref name="charSet"/> に <see cref="CharSet"/> で定義されているメンバ以外が指定された。</exception>
        public override int Write(string value, CharSet charSet, int offset)
        {
            byte[] array = null;
            switch (charSet)
            {
                case CharSet.Unicode:
                    // The terminator is appended before encoding, so it takes the width of the
                    // encoding. For example, "ab" in Unicode is 6 bytes.
                    array = Encoding.Unicode.GetBytes(value + "\0");
                    break;

                case CharSet.Auto:
                    // Choosing by SystemDefaultCharSize keeps the write in step with
                    // PtrToStringAuto in ReadString.
                    if (Marshal.SystemDefaultCharSize == 2)
                    {
                        array = Encoding.Unicode.GetBytes(value + "\0");
                    }
                    else
                    {
                        // Encoding.Default depends on the runtime and the machine, so "ab" is 3
                        // bytes here only when that encoding uses one byte per ASCII character.
                        array = Encoding.Default.GetBytes(value + "\0");
                    }
                    break;

                case CharSet.Ansi:
                case CharSet.None:
                    array = Encoding.Default.GetBytes(value + "\0");
                    break;

                default:
                    throw new InvalidEnumArgumentException("charSet", (int)charSet, typeof(CharSet));
            }
            this.Write(array, offset);
            // The returned count includes the terminator, so a caller can add it to offset to
            // place the next write right after this one.
            return array.Length;
        }

        /// <summary>
        /// アンマネージメモリ上にある、指定された大きさの指定した場所から始まるメモリブロックを、0 クリアします。
        /// </summary>
        /// <param name="size"><paramref name="offset"/> に指定したオフセットから始まる、0 クリアするメモリブロックの大きさを示す値。</param>
        /// <param name="offset">0 クリアを開始するオフセット。</param>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="size"/> に 0 より小さい値が指定された。</exception>
        /// <exception cref="ArgumentException"><paramref name="offset"/>にメモリブロックの範囲外のオフセットが指定された。</exception>
        public override void Clear(int size, int offset)
        {
            if (size < 0)
            {
                throw new ArgumentOutOfRangeException("size", size, "サイズを 0 よりも小さい値にすることはできません。");
            }

            // The new array is already all zero. A size of 0 writes nothing.
            this.Write(new byte[size], offset);
        }

        #endregion
    }
}
