/*
 * Provides static helpers for MD5 hashing, guessing a string's text encoding, one-time creation of
 * a persistent root object, size and time formatting, XOR encoding to decimal digits, and a
 * coroutine that waits for download confirmation. The string MD5 overload calls GetCode to pick an
 * encoding and ToHexString to format the hash. Encrypt and Decrypt are inverses, apart from the
 * lowercasing Decrypt does. The only shared state is the _isInitAGRoot flag, which makes
 * InitAGRoot run its body once per process.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Boomlagoon.JSON;
using System;
using Alice.Controller.Common;
using RenvaNix.Core.Common;
using Alice.View.Common;
using Alice.View.Common.Popup;
using Aries.Common;

	namespace AG
	{
		/// <summary>
		/// ユーティリティ
		/// </summary>
		public static class AGUtil
		{
			/// <summary>
			/// AGRootを初期化したか
			/// </summary>
			private static bool _isInitAGRoot;

			#region 公開メソッド

			/// <summary>
			/// 指定したバイト配列の MD5 ハッシュを計算し、ハッシュ値を16進数の文字列で返す。
			/// </summary>
			/// <param name="bytes">ハッシュ値を計算する元になる配列</param>
			/// <returns>入力された配列の MD5 ハッシュ値。</returns>
			public static string EncryptMD5(byte[] bytes)
			{
				byte[] hashBytes;

				// The using block disposes the hash algorithm as soon as the digest is computed.
				using (var md5 = MD5.Create())
				{
					hashBytes = md5.ComputeHash(bytes);
				}

				// MD5 always yields 16 bytes, so the result is 32 lowercase hex characters.
				return ToHexString(hashBytes);
			}

			/// <summary>
			/// ハッシュ値を計算する対象の文字列を指定して、MD5ハッシュを16進数の文字列で返す。
			/// </summary>
			/// <param name="str">MD5ハッシュを計算する対象の文字列</param>
			/// <returns>入力された文字列のMD5ハッシュ値</returns>
			public static string EncryptMD5(string str)
			{
				// A null from GetCode falls back to UTF-16. Encoding with the chosen encoding and
				// converting to UTF-8 means the hash is taken over UTF-8 bytes, so "abc" is hashed
				// as 61 62 63 whichever encoding is picked.
				Encoding enc = GetCode(str) ?? Encoding.Unicode;
				var bytes = enc.GetBytes(str);
				byte[] readBytes = Encoding.Convert(enc, Encoding.UTF8, bytes);

				return EncryptMD5(readBytes);
			}

			/// <summary>
			/// 指定されたファイルの MD5 ハッシュ値を16進数の文字列で返す。
			/// </summary>
			/// <param name="fullPath">ハッシュ値を計算する入力データ。</param>
			/// <returns>
			/// 入力されたファイルの MD5 ハッシュ値。
			/// ファイルが見つからなかった場合は「string.Empty」を返す。
			/// </returns>
			public static string GetFileMD5(string fullPath)
			{
				if (!File.Exists(fullPath))
				{
					// A missing file gives an empty string rather than an exception.
					return string.Empty;
				}

				var bytes = File.ReadAllBytes(fullPath);

				return EncryptMD5(bytes);
			}

			/// <summary>
			/// 指定されたファイルの MD5 ハッシュ値を16進数の文字列で返す。
			/// </summary>
			/// <param name="fullPath">ハッシュ値を計算する出力データ。</param>
			/// <param name="buffer">取得したバイト配列。</param>
			/// <returns>
			/// 入力されたファイルの MD5 ハッシュ値。
			/// ファイルが見つからなかった場合は「string.Empty」を返す。
			/// </returns>
			public static string GetFileMD5(string fullPath, ref byte[] buffer)
			{
				if (!File.Exists(fullPath))
				{
					// When the file is missing, buffer keeps whatever value the caller passed in.
					return string.Empty;
				}

				// The caller receives the file contents through buffer, so it does not need to
				// read the file a second time.
				buffer = File.ReadAllBytes(fullPath);

				return EncryptMD5(buffer);
			}

			/// <summary>
			/// バイト配列を16進数の文字列に変更する。
			/// </summary>
			/// <param name="bytes">16進数の文字列に変換する配列</param>
			/// <returns>16進数の文字列。</returns>
			public static string ToHexString(byte[] bytes)
			{
				if (bytes == null)
				{
					return string.Empty;
				}

				var sb = new StringBuilder();

				for (var i = 0; i < bytes.Length; i++)
				{
					// Each byte becomes exactly two lowercase digits, so 0x0A becomes "0a" and an
					// empty array gives an empty string.
					sb.Append(bytes[i].ToString("x2"));
				}

				return sb.ToString();
			}

			/// <summary>
			/// 文字列から文字コードを判定する。判定できないときはnull
			/// </summary>
			/// <param name="strings">文字コードを判定する文字列</param>
			/// <returns>結果</returns>
			public static Encoding GetCode(string strings)
			{
				using (var ms = new MemoryStream())
				{
					using (var bw = new BinaryWriter(ms))
					{
						// BinaryWriter writes a 7-bit encoded length prefix followed by the UTF-8
						// bytes of the string, so buf holds those bytes and not UTF-16 chars.
						// Every scan below covers the whole buffer, prefix included.
						bw.Write(strings);

						var buf = ms.ToArray();
						var bufLength = buf.Length;

						byte c1, c2, c3, c4;

						var isUnicode = false;

						// ユニコード特定文字のチェック
						for (var i = 0; i < bufLength; i++)
						{
							c1 = buf[i];

							// Only bytes 0x00–0x06, 0x7F and 0xFF count as UTF-16 indicators. Once
							// one is seen, the method returns Unicode or null and never reaches
							// the later checks.
							if ((c1 > 0x06) && (c1 != 0x7F) && (c1 != 0xFF))
							{
								continue;
							}

							isUnicode = true;

							// For [0x41, 0x00, 0x42], index 1 holds 0x00 and the next byte 0x42 is
							// at most 0x7F, so Unicode is returned at once.
							if ((c1 == 0) && (i < bufLength - 1) && (buf[i + 1] <= 0x7F))
							{
								// 0x00の後に0x7F以下が続く場合はUnicode扱い
								return Encoding.Unicode;
							}
						}

						if (isUnicode)
						{
							return null;
						}

						var isAscii = true;

						// ESC, 0x80以上のデータが存在するか
						for (var i = 0; i < bufLength; i++)
						{
							c1 = buf[i];

							// Any ESC (0x1B) or byte of 0x80 or above rules out ASCII.
							if ((c1 != 0x1B) && (c1 < 0x80))
							{
								continue;
							}

							isAscii = false;
							break;
						}

						if (isAscii)
						{
							return Encoding.ASCII;
						}

						// 漢字コードチェック開始

						// ISO-2022-JP 判定（コードエスケープを基にチェック）
						for (var i = 0; i < bufLength - 2; i++)
						{
							// The bound bufLength - 2 keeps i + 2 in range. Every escape match
							// returns code page 50220, which is ISO-2022-JP.
							c1 = buf[i];
							c2 = buf[i + 1];
							c3 = buf[i + 2];

							if (c1 != 0x1b)
							{
								continue;
							}

							// 全角参照エスケープ: JIS C 6226-1978
							// ESC	$	@
							if (c2 == '$' && c3 == '@')
							{
								return Encoding.GetEncoding(50220);
							}

							// 全角参照エスケープ: JIS X 0208-1983
							// ESC	$	B
							if (c2 == '$' && c3 == 'B')
							{
								return Encoding.GetEncoding(50220);
							}

							if (c2 == '(')
							{
								// 半角参照エスケープ: ASCII / JIS X 0201-1976 Roman
								// ESC	(	B
								// ESC	(	J
								if (c3 == 'B' || c3 == 'J')
								{
									return Encoding.GetEncoding(50220);
								}
							}

							// 半角参照エスケープ: JIS X 0201-1976 片仮名
							// ESC	(	I
							if ((c2 == '(') && (c3 == 'I'))
							{
								return Encoding.GetEncoding(50220);
							}

							// The remaining sequences need a fourth byte, so they are skipped when
							// i + 3 would run past the end.
							if (i >= bufLength - 3)
							{
								continue;
							}

							c4 = buf[i + 3];

							// 全角参照エスケープ: JIS X 0212-1990
							// ESC	$	(	D
							if (c2 == '$' && c3 == '(' && c4 == 'D')
							{
								return Encoding.GetEncoding(50220);
							}

							// The six-byte sequence ESC & @ ESC $ B needs i + 5 to be in range.
							if ((i < bufLength - 5) && (c2 == '&' && c3 == '@' && c4 == 0x1B && buf[i + 4] == '$' && buf[i + 5] == 'B'))
							{
								// 新JIS
								return Encoding.GetEncoding(50220);
							}
						}

						// SJISとして解釈できたバイト数
						var mapCount = 0;

						// EUCとして解釈できたバイト数
						var zenkakuCount = 0;

						// UTF-8として解釈できたバイト数
						var utf8Count = 0;

						// SJISチェック
						for (var i = 0; i < bufLength - 1; i++)
						{
							c1 = buf[i];
							c2 = buf[i + 1];

							// A lead byte of 0x81–0x9F or 0xE0–0xFC followed by 0x40–0x7E or
							// 0x80–0xFC counts as two bytes, and i++ skips the trail byte. For
							// example, 0x82 0xA0 adds 2. Bytes that do not match advance by one.
							if (((c1 >= 0x81) && (c1 <= 0x9F)) || ((c1 >= 0xE0) && (c1 <= 0xFC)))
							{
								if (((c2 >= 0x40) && (c2 <= 0x7E)) || ((c2 >= 0x80) && (c2 <= 0xFC)))
								{
									// SJIS全角文字
									mapCount += 2;
									i++;
								}
							}
						}

						// EUCチェック
						for (var i = 0; i < bufLength - 1; i++)
						{
							c1 = buf[i];
							c2 = buf[i + 1];

							// A pair in 0xA1–0xFE, or 0x8E followed by 0xA1–0xDF, counts as two
							// bytes. 0x8F followed by two bytes in 0xA1–0xFE counts as three.
							if ((((c1 >= 0xA1) && (c1 <= 0xFE) && (c2 >= 0xA1) && (c2 <= 0xFE)))
							    || ((c1 == 0x8E) && ((c2 >= 0xA1) && (c2 <= 0xDF))))
							{
								// EUC全角文字、半角カナ
								zenkakuCount += 2;
								i++;
							}
							else if (i < bufLength - 2)
							{
								c3 = buf[i + 2];
								if ((c1 == 0x8F) && (c2 >= 0xA1) && (c2 <= 0xFE) && (c3 >= 0xA1) && (c3 <= 0xFE))
								{
									// EUC補助漢字
									zenkakuCount += 3;
									i += 2;
								}
							}
						}

						// UTF-8チェック
						for (var i = 0; i < bufLength - 1; i++)
						{
							c1 = buf[i];
							c2 = buf[i + 1];

							// Only two-byte (0xC0–0xDF) and three-byte (0xE0–0xEF) sequences with
							// valid 0x80–0xBF continuation bytes are counted. Four-byte sequences
							// add nothing.
							if ((c1 >= 0xC0) && (c1 <= 0xDF) && (c2 >= 0x80) && (c2 <= 0xBF))
							{
								// 全角文字
								utf8Count += 2;
								i++;
							}
							else if (i < bufLength - 2)
							{
								c3 = buf[i + 2];

								if ((c1 >= 0xE0) && (c1 <= 0xEF) && (c2 >= 0x80) && (c2 <= 0xBF)
								    && (c3 >= 0x80) && (c3 <= 0xBF))
								{
									// 全角文字
									utf8Count += 3;
									i += 2;
								}
							}
						}

						// 解釈できたバイト数が最も多い文字コードを選定
						if ((zenkakuCount > mapCount) && (zenkakuCount > utf8Count))
						{
							// EUC-JP
							return Encoding.GetEncoding(51932);
						}

						if ((mapCount > zenkakuCount) && (mapCount > utf8Count))
						{
							// SHIFT-JIS
							return Encoding.GetEncoding(932);
						}

						if ((utf8Count > zenkakuCount) && (utf8Count > mapCount))
						{
							// UTF-8
							return Encoding.UTF8;
						}

						// A tie for the top count gives no winner. For example, SJIS 4, EUC 4 and
						// UTF-8 0 fall through to null.
						return null;
					}
				}
			}

			/// <summary>
			/// AGRootを初期化する
			/// </summary>
			public static void InitAGRoot()
			{
				// Repeated calls return immediately after the first call succeeds.
				if (_isInitAGRoot)
				{
					return;
				}

				// The prefab is loaded from a Resources folder by the name "AGRoot".
				var bootPrefab = Resources.Load("AGRoot") as GameObject;
				var rootObj = UnityEngine.Object.Instantiate(bootPrefab);

				// SetParent(null) makes it a scene root, which DontDestroyOnLoad requires.
				// Renaming removes the "(Clone)" suffix that Instantiate adds.
				rootObj.transform.SetParent(null, false);
				rootObj.name = "AGRoot";

				// The object survives scene loads.
				UnityEngine.Object.DontDestroyOnLoad(rootObj);

				_isInitAGRoot = true;
			}

			/// <summary>
			/// Byte数をMBに計算する
			/// </summary>
			/// <returns>The to M.</returns>
			/// <param name="bytes">Bytes.</param>
			public static float ByteToMB(long bytes)
			{
				// Truncates to two decimals rather than rounding. 1,000,000 bytes is 0.9536 MB,
				// which becomes 95 and then 0.95.
				var size = ((double)bytes / 1024 / 1024);
				var mb = (int)(size * 100) / 100f;

				return mb;
			}

			/// <summary>
			/// ダウンロードで必要な時間を計算する
			/// </summary>
			/// <returns>The download minute.</returns>
			/// <param name="mb">Mb.</param>
			public static string CalDownloadMinute(float mb)
			{
				// mb * 1024 gives KB, dividing by 500 gives seconds at 500 KB per second, and
				// dividing by 60 gives minutes. For 100 MB: 102400 / 500 = 204.8 s, which is 3.41
				// min, rounded up to "4分". 0 MB gives "0分".
				var totalMinute = (mb * 1024) / 500 / 60;
				var minute = (int)Math.Ceiling(totalMinute);

				var str = minute.ToString();
				var sb = new StringBuilder();

				sb.Append(str);
				sb.Append("分");

				return sb.ToString();
			}

			/// <summary>
			/// アセットバンドルのパスを取得する
			/// </summary>
			/// <returns>The streaming assets path.</returns>
			public static string GetStreamingAssetsPath()
			{
				if (Application.isEditor)
				{
					return "file://" + Application.streamingAssetsPath;
				}

				return Application.streamingAssetsPath;
			}

			/// <summary>
			/// char配列をByte配列へ変換(Byte配列はサーバーが4番目の配列情報しかみれない為)
			/// </summary>
			/// <returns>The byte.</returns>
			/// <param name="chars">Chars.</param>
			public static byte[] CharToByte(char[] chars)
			{
				var count = chars.Length;
				var byteList = new System.Collections.Generic.List<byte>();

				for (var i = 0; i < count; i++)
				{
					// The cast keeps only the low 8 bits of each char, so 'A' becomes 0x41.
					byteList.Add((byte)chars[i]);
				}

				return byteList.ToArray();
			}

			/// <summary>
			/// XOR
			/// </summary>
			/// <returns>The or.</returns>
			/// <param name="data">Data.</param>
			/// <param name="key">Key.</param>
			public static byte XOR(byte data, byte key)
			{
				// Applying the same key twice restores the original byte. The assignment to the
				// parameter does not reach the caller.
				return data = (byte)(data ^ key);
			}

			/// <summary>
			/// 暗号化する
			/// </summary>
			/// <returns>The encrypt.</returns>
			/// <param name="_data">Data.</param>
			/// <param name="length">文字列長.</param>
			/// <param name="_pstr">補助文字列.</param>
			public static string Encrypt(byte[] _data, int length, string _pstr)
			{
				var encrypted = new StringBuilder();

				var keyIdx = 0;

				// Only the first length bytes of _data are processed. The key characters are used
				// in a cycle, each cast to a byte.
				for (var dataIdx = 0; dataIdx < length; dataIdx++)
				{
					if (keyIdx >= _pstr.Length)
					{
						keyIdx = 0;
					}

					var key = (byte)_pstr[keyIdx++];

					// Each result byte is written as three zero-padded decimal digits, so the
					// output length is 3 * length. For example, 'A' (65) XOR 'a' (97) = 32 gives
					// "032".
					encrypted.Append(XOR(_data[dataIdx], key).ToString().PadLeft(3, '0'));
				}

				return encrypted.ToString();
			}

			/// <summary>
			/// 復号化する
			/// </summary>
			/// <returns>The decrypt.</returns>
			/// <param name="encrypted">Encrypted.</param>
			/// <param name="_pstr">補助文字列.</param>
			public static string Decrypt(string encrypted, string _pstr, out bool ok)
			{
				ok = false;

				var result = new StringBuilder();
				var encryptedChars = encrypted.ToCharArray();

				var encryptedLen = encryptedChars.Length;
				var keyIdx = 0;

				// Input whose length is not a multiple of three is rejected: an error is logged,
				// an empty string is returned and ok stays false.
				if ((encryptedLen % 3) > 0)
				{
					UnityEngine.Debug.LogError("Input Encrypted Data Error!");

					return string.Empty;
				}

				for (var dataIdx = 0; dataIdx < encryptedLen; dataIdx += 3)
				{
					var sb = new StringBuilder();

					for (var i = 0; i < 3; i++)
					{
						sb.Append(encryptedChars[dataIdx + i]);
					}

					var num = (byte)0;
					// If a triple does not parse as a byte, such as "300", num becomes 0 and ok is
					// still set to true.
					byte.TryParse(sb.ToString(), out num);

					if (keyIdx >= _pstr.Length)
					{
						keyIdx = 0;
					}

					// The key cycles in the same order as in Encrypt, so triple n is XORed with
					// the same key byte that produced it.
					var key = (byte)_pstr[keyIdx++];
					num = XOR(num, key);

					var c = (char)num;
					result.Append(c);
				}

				ok = true;

				// The result is lowercased, so "032" with key "a" gives 'A', which is returned as
				// "a".
				return result.ToString().ToLower();
			}

			#endregion

			#region コルーチン

			/// <summary>
			/// ダウンロード容量を確認する
			/// </summary>
			/// <returns>The download confirm.</returns>
			public static IEnumerator OnDownloadConfirm(long totalBytes)
			{
				// The size is truncated to two decimals by ByteToMB.
				var totalMB = ByteToMB(totalBytes) + " MB";

				var downloadFlag = false;
				var hint = string.Format("準備下載{0}檔案", totalMB);

				// The popup shows a message containing the size. Its callback is the only thing
				// that sets downloadFlag.
				BaseController.Instance.OnShowPopup<GeneralPopupView.InitData>("CommonOKPopup",
					new GeneralPopupView.InitData(hint, () =>
						{
							downloadFlag = true;
						},
						null),
					null
				);

				// The coroutine stays suspended until that callback runs.
				yield return new WaitUntil(() => downloadFlag);

				// After confirmation, a tips mask is shown, with the size placed in the loading
				// hint text.
				SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Tips, Alice.Model.Mst.TipsMstModel.TipsType.Character);
				SingletonMonoBehaviour<EventMaskCanvas>.Instance.SetLoadingHintText(string.Format("剩餘{0}檔案", totalMB));
			}

			#endregion
		}
	}
