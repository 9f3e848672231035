namespace MusicExtractor
{
	using System.Collections.Generic;

	/// <summary>
	/// デバイス情報　ＤＢデバイス
	/// </summary>
	public class cUDevice
	{
		/// <summary>
		/// 名称
		/// </summary>
		private string _name = string.Empty;
		/// <summary>
		/// 名称
		/// </summary>
		public string Name { get { return _name; } set { _name = value; } }

		/// <summary>
		/// Main入力
		/// </summary>
		private cUInput _mainInput = new cUInput();
		/// <summary>
		/// Main入力
		/// </summary>
		public cUInput MainInput { get { return _mainInput; } set { _mainInput = value; } }

		/// <summary>
		/// Main入力     複製
		/// </summary>
		private cUInput _mainInputCopy = new cUInput();
		/// <summary>
		/// Main入力    複製
		/// </summary>
		public cUInput MainInputCopy { get { return _mainInputCopy; } set { _mainInputCopy = value; } }

		/// <summary>
		/// Main入力     有効？
		/// </summary>
		private cUInputAvailable _mainInputAvailable = new cUInputAvailable();
		/// <summary>
		/// Main入力    有効？
		/// </summary>
		public cUInputAvailable MainInputAvailable { get { return _mainInputAvailable; } set { _mainInputAvailable = value; } }

		/// <summary>
		/// Inputピン
		/// </summary>
		private string _currentInputPin = string.Empty;
		/// <summary>
		/// Inputピン
		/// </summary>
		public string CurrentInputPin { get { return _currentInputPin; } set { _currentInputPin = value; } }

		/// <summary>
		/// 録音品質
		/// </summary>
		private string _currentQuality = string.Empty;
		/// <summary>
		/// 録音品質
		/// </summary>
		public string CurrentQuality { get { return _currentQuality; } set { _currentQuality = value; } }

		private string _currentCodec = string.Empty;
		public string CurrentCodec { get { return _currentCodec; } set { _currentCodec = value; } }

		/// <summary>
		/// ＤＢ入力ピン
		/// </summary>
		private Dictionary<string, cUInputPin> _inputPins = new Dictionary<string, cUInputPin>();
		/// <summary>
		/// ＤＢ入力ピン
		/// </summary>
		public Dictionary<string, cUInputPin> InputPins { get { return _inputPins; } set { _inputPins = value; } }

		/// <summary>
		/// ＤＢ品質
		/// </summary>
		private Dictionary<string, cUQuality> _qualities = new Dictionary<string, cUQuality>();
		/// <summary>
		/// ＤＢ品質
		/// </summary>
		public Dictionary<string, cUQuality> Qualities { get { return _qualities; } set { _qualities = value; } }

		private Dictionary<string, cUCodec> _codecs = new Dictionary<string, cUCodec>();

		/// <summary>
		/// 複製
		/// </summary>
		/// <returns></returns>
		public cUDevice Clone()
		{
			// A new device starts with default inputs and empty dictionaries, which the
			// assignments below replace or fill.
			cUDevice device = new cUDevice();
			device.Name = Name;
			device.CurrentInputPin = CurrentInputPin;
			device.CurrentQuality = CurrentQuality;
			device.CurrentCodec = CurrentCodec;
			device.MainInput = MainInput.Clone();
			// The clone shares this MainInputCopy and MainInputAvailable instance with the source.
			// Only MainInput gets its own copy.
			device.MainInputCopy = MainInputCopy;
			device.MainInputAvailable = MainInputAvailable;
			foreach (cUInputPin pin in InputPins.Values)
			{
				// Pins are keyed by pin.Name, not by the source key. Two pins with the same Name
				// throw ArgumentException.
				device.InputPins.Add(pin.Name, pin.Clone());
			}
			// The quality dictionary itself is shared, so adding or removing entries on the clone
			// also changes the source.
			device.Qualities = Qualities;
			return device;
		}

		/// <summary>
		/// パラメータ（値）取得    ＤＢ値操作
		/// </summary>
		/// <param name="device"></param>
		public void Copy(cUDevice device)
		{
			// Only the current selections and input values are taken. Name, MainInputCopy,
			// availability flags and the dictionaries keep this device's own state.
			CurrentInputPin = device.CurrentInputPin;
			CurrentQuality = device.CurrentQuality;
			CurrentCodec = device.CurrentCodec;
			// Values are copied into the existing MainInput, so any other holder of that object
			// sees the change.
			MainInput.Copy(device.MainInput);
			foreach (cUInputPin pin in this.InputPins.Values)
			{
				// Each pin of this device must exist under the same name in the other device, or
				// the indexer throws KeyNotFoundException. Pins that only the other device has are
				// ignored.
				pin.Copy(device.InputPins[pin.Name]);
			}
		}
	}

	/// <summary>
	/// An input pin of a device. Its Name is the key cUDevice uses to match pins in Clone and Copy.
	/// </summary>
	public class cUInputPin
	{
		/// <summary>
		/// 名称
		/// </summary>
		private string _name = string.Empty;
		/// <summary>
		/// 名称
		/// </summary>
		public string Name { get { return _name; } set { _name = value; } }

		/// <summary>
		/// ピン入力
		/// </summary>
		private cUInput _pinInput = new cUInput();
		/// <summary>
		/// ピン入力
		/// </summary>
		public cUInput PinInput { get { return _pinInput; } set { _pinInput = value; } }

		/// <summary>
		/// ピン入力     複製
		/// </summary>
		private cUInput _pinInputCopy = new cUInput();
		/// <summary>
		/// ピン入力    複製
		/// </summary>
		public cUInput PinInputCopy { get { return _pinInputCopy; } set { _pinInputCopy = value; } }

		/// <summary>
		/// ピン入力     有効？
		/// </summary>
		private cUInputAvailable _inputAvailable = new cUInputAvailable();
		/// <summary>
		/// ピン入力    有効？
		/// </summary>
		public cUInputAvailable InputAvailable { get { return _inputAvailable; } set { _inputAvailable = value; } }

		/// <summary>
		/// 複製
		/// </summary>
		/// <returns></returns>
		public cUInputPin Clone()
		{
			cUInputPin pin = new cUInputPin();
			pin.Name = Name;
			pin.PinInput = PinInput.Clone();
			// As in cUDevice.Clone, PinInputCopy and InputAvailable stay shared with the source
			// pin.
			pin.PinInputCopy = PinInputCopy;
			pin.InputAvailable = InputAvailable;
			return pin;
		}

		/// <summary>
		/// パラメータ（値）取得   入力値操作
		/// </summary>
		/// <param name="pin"></param>
		public void Copy(cUInputPin pin)
		{
			// Only the input values change. Name, PinInputCopy and InputAvailable are left as they
			// are.
			PinInput.Copy(pin.PinInput);
		}
	}

	/// <summary>
	/// 入力情報
	/// </summary>
	public class cUInput
	{
		/// <summary>
		/// 使用
		/// </summary>
		private bool _enable;
		/// <summary>
		/// 使用
		/// </summary>
		public bool Enable { get { return _enable; } set { _enable = value; } }

		/// <summary>
		/// モノラル
		/// </summary>
		private bool _mono;
		/// <summary>
		/// モノラル
		/// </summary>
		public bool Mono { get { return _mono; } set { _mono = value; } }

		/// <summary>
		/// ミックスレベル
		/// </summary>
		private double _mixLevel = 1.0;
		/// <summary>
		/// ミックスレベル
		/// </summary>
		public double MixLevel { get { return _mixLevel; } set { _mixLevel = value; } }

		/// <summary>
		/// パン
		/// </summary>
		private double _pan;
		/// <summary>
		/// パン
		/// </summary>
		public double Pan { get { return _pan; } set { _pan = value; } }

		/// <summary>
		/// ラウドネス
		/// </summary>
		private bool _loudness;
		/// <summary>
		/// ラウドネス
		/// </summary>
		public bool Loudness { get { return _loudness; } set { _loudness = value; } }

		/// <summary>
		/// 高音
		/// </summary>
		private double _treble;
		/// <summary>
		/// 高音
		/// </summary>
		public double Treble { get { return _treble; } set { _treble = value; } }

		/// <summary>
		/// 低音
		/// </summary>
		private double _bass;
		/// <summary>
		/// 低音
		/// </summary>
		public double Bass { get { return _bass; } set { _bass = value; } }

		/// <summary>
		/// 高周波数
		/// </summary>
		private double _trebleRange;
		/// <summary>
		/// 高周波数
		/// </summary>
		public double TrebleRange { get { return _trebleRange; } set { _trebleRange = value; } }

		/// <summary>
		/// 低周波数
		/// </summary>
		private double _bassRange;
		/// <summary>
		/// 低周波数
		/// </summary>
		public double BassRange { get { return _bassRange; } set { _bassRange = value; } }

		/// <summary>
		/// 複製
		/// </summary>
		/// <returns></returns>
		public cUInput Clone()
		{
			// Clone and Copy must list the same fields. A field added to the class but left out of
			// either is lost.
			cUInput input = new cUInput();
			input.Enable = Enable;
			input.Mono = Mono;
			input.MixLevel = MixLevel;
			input.Pan = Pan;
			input.Loudness = Loudness;
			input.Treble = Treble;
			input.Bass = Bass;
			input.TrebleRange = TrebleRange;
			input.BassRange = BassRange;
			return input;
		}

		/// <summary>
		/// パラメータ（値）取得
		/// </summary>
		/// <param name="inp"></param>
		public void Copy(cUInput inp)
		{
			Enable = inp.Enable;
			Mono = inp.Mono;
			MixLevel = inp.MixLevel;
			Pan = inp.Pan;
			Loudness = inp.Loudness;
			Treble = inp.Treble;
			Bass = inp.Bass;
			TrebleRange = inp.TrebleRange;
			BassRange = inp.BassRange;
		}
	}

	/// <summary>
	/// 入力情報 使用可能項目
	/// </summary>
	public class cUInputAvailable
	{
		/// <summary>
		/// モノラル
		/// </summary>
		private bool _monoAvailable;
		/// <summary>
		/// モノラル
		/// </summary>
		public bool MonoAvailable { get { return _monoAvailable; } set { _monoAvailable = value; } }

		/// <summary>
		/// ミックスレベル
		/// </summary>
		private bool _mixLevelAvailable;
		/// <summary>
		/// ミックスレベル
		/// </summary>
		public bool MixLevelAvailable { get { return _mixLevelAvailable; } set { _mixLevelAvailable = value; } }

		/// <summary>
		/// パン
		/// </summary>
		private bool _panAvailable;
		/// <summary>
		/// パン
		/// </summary>
		public bool PanAvailable { get { return _panAvailable; } set { _panAvailable = value; } }

		/// <summary>
		/// ラウドネス
		/// </summary>
		private bool _loudnessAvailable;
		/// <summary>
		/// ラウドネス
		/// </summary>
		public bool LoudnessAvailable { get { return _loudnessAvailable; } set { _loudnessAvailable = value; } }

		/// <summary>
		/// 高音
		/// </summary>
		private bool _trebleAvailable;
		/// <summary>
		/// 高音
		/// </summary>
		public bool TrebleAvailable { get { return _trebleAvailable; } set { _trebleAvailable = value; } }

		/// <summary>
		/// 低音
		/// </summary>
		private bool _bassAvailable;
		/// <summary>
		/// 低音
		/// </summary>
		public bool BassAvailable { get { return _bassAvailable; } set { _bassAvailable = value; } }
	}
}
