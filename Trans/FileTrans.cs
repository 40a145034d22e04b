#define USE_FTPS

using System;
using System.IO;
using System.Net;
#if USE_FTPS
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
#endif
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Text;
using System.Globalization;

namespace Trans
{
	/// <summary>
	/// FTP(FTPS)によるファイル転送処理
	/// </summary>
	public class FileTrans
	{
		#region public property

		/// <summary>
		/// ユーザー情報
		/// </summary>
		public ICredentials credentials { get; set; }
		/// <summary>
		/// 処理の中止
		/// </summary>
		public bool abortFlg { get; set; } = false;
		/// <summary>
		/// FTPSかどうか
		/// </summary>
		public bool isEncryption { get; set; } = false;
		/// <summary>
		/// パッシブモード
		/// </summary>
		public bool isPassive { get; set; } = false;
		/// <summary>
		/// FtpWebRequestのステータスコード
		/// </summary>
		public FtpStatusCode stat { get; set; }
		/// <summary>
		/// FtpWebRequestのWebステータスコード
		/// </summary>
		public WebExceptionStatus webStat { get; set; }
		/// <summary>
		/// 転送に失敗したときに受信済みだったファイルサイズ
		/// </summary>
		public long readFileSize { get; set; }
		/// <summary>
		/// サーバーの文字コード
		/// </summary>
		public Encoding encoding { get; set; } = Encoding.Default;
		/// <summary>
		/// 最後の処理のエラー
		/// </summary>
		public string error { get; set; } = "";
		/// <summary>
		/// タイムアウト時間を　ミリ秒で指定
		/// </summary>
		public int timeout { get; set; } = 10000;

		/// <summary>
		/// UNIX形式の日時形式
		/// </summary>
		private string[] unixDateFormat { get; } = { "MMM dd HH:mm", "MMM  d HH:mm", "MMM dd yyyy",};
		/// <summary>
		/// Windows形式の日時形式
		/// </summary>
		private string[] windowsDateFormat { get; } = { "MM-dd-yy HH:mm"};
		/// <summary>
		/// 日時のタイムゾーン情報
		/// </summary>
		public double dateOffset { get; set; } = 9;
		/// <summary>
		/// 日時の言語情報
		/// </summary>
		public string cultureCode { get; set; } = "en-US";

		#endregion public property

		#region  public method

		/// <summary>
		/// ユーザー名とパスワードを設定する
		/// </summary>
		/// <param name="name">ユーザー名</param>
		/// <param name="pass">パスワード</param>
		public void SetUserPass(string name, string pass)
		{
			credentials = new NetworkCredential(name, pass);
		}

		/// <summary>
		/// FTPSかどうか、
		/// </summary>
		/// <param name="encryption"></param>
		/// <param name="passive"></param>
		public void SetFtpSetting(bool encryption, bool passive, Encoding code, double timeZoneOffset, int timeout, string cultureCode)
		{
			// タイムゾーンの情報とかはここで。
			isEncryption = encryption;
			isPassive = passive;
			encoding = code;
			this.timeout = timeout;
			this.dateOffset = timeZoneOffset;
			this.cultureCode = cultureCode;

		}

		/// <summary>
		/// ファイルリスト情報を取得する
		/// </summary>
		/// <param name="ftpPath">取得したいFTPパス</param>
		/// <param name="currentPath">現在のFTPパス</param>
		/// <param name="path">ファイル情報に設定するパス</param>
		/// <param name="st">ファイルのList</param>
		/// <returns></returns>
		public Result GetList(string ftpPath, string currentPath, string path, ref FileStruct[] st)
		{
			string lst = "";
			// カレントパスを基に、ファイルリストを取得
			Result ret = GetListDirectoryDetails(ftpPath, currentPath, ref lst);
			if (ret != Result.Result_OK)
			{
				return ret;
			}
			// List情報の解析
			if (lst == "")
			{
				return ret;
			}
			st = AnalyzeList(lst, path);
			return ret;
		}

		/// <summary>
		/// ディレクトリ一覧取得
		/// </summary>
		/// <param name="ftpPath">入力：取得したいFtpパス</param>
		/// <param name="currentPath">入力：現在のFtpパス</param>
		/// <param name="readList">出力：取得したリストデータ</param>
		/// <returns>処理結果</returns>
		public Result GetListDirectoryDetails(string ftpPath, string currentPath, ref string readList)
		{
			// デバッグ用にエラー情報を初期化しとく。
			InitErrorMsgStat();

			// リトライ回数を設定
			int cnt = 0;
			string path = Uri.EscapeDataString(ftpPath + "/");
			Uri listUri = new Uri(currentPath + "/" + path);
			FtpWebResponse response;
			// リトライ回数を超えたら、異常終了させる。
			while (true)
			{
				if ((++cnt) >= 4)
				{
					return Result.Result_NG;
				}
				response = null;
				try
				{
					// Ftpリクエストからのレスポンスを受け取る。
					FtpWebRequest ftpReq = (FtpWebRequest)WebRequest.Create(listUri);

					// FTPサーバ―TLSを設定に修正とかするなら
					// ここの処理が必要になると思います。
					if (isEncryption == true)
					{
						ftpReq.EnableSsl = true;
						ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(OnRemoteCertificateValidationCallBack);
						ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
					}
					
					// List処理はBinaryにしないので、falseにする。
					SetFtpWebRequest(ref ftpReq, WebRequestMethods.Ftp.ListDirectoryDetails, false);

					// データの受け取り方次第では、Binaryに変換するかも知れない
					response = (FtpWebResponse)ftpReq.GetResponse();
					// 帰ってきたリストをデコード
					StreamReader ftpReadStream = new StreamReader(response.GetResponseStream(), encoding);
					readList = ftpReadStream.ReadToEnd();

				}
				// リトライ処理
				catch (WebException e)
				{
					// エラー情報を記録してリトライ
					FtpWebResponse r = (FtpWebResponse)e.Response;
					if (r != null)
					{
						stat = r.StatusCode;
					}
					error = e.Message;

					CloseFtpWebResponse(ref response);

					continue;
				}
				// その他のエラーはそのまま終了する
				catch (System.Exception e)
				{
					error = e.Message;
					CloseFtpWebResponse(ref response);
					return Result.Result_NG;
				}

				// ここまで達したら抜ける
				break;
			}
			CloseFtpWebResponse(ref response);

			response.Dispose();
			// 正常終了
			return Result.Result_OK;
		}

		/// <summary>
		/// ファイル転送
		/// ローカルにファイルがすでに存在していれば、転送をスキップする。
		/// </summary>
		/// <param name="ftpPath">FTPのロケーション</param>
		/// <param name="currentPath">現在のFTPパス</param>
		/// <param name="localPath">ローカルのロケーション</param>
		/// <param name="fileName">ファイル名</param>
		/// <param name="func">途中経過を知らせるコールバック</param>
		/// <returns>処理結果</returns>
		public Result TransFile(string ftpPath, string currentPath, string localPath, string fileName, Action<decimal> func = null)
		{
			// デバッグ用にエラー情報を初期化しとく。
			InitErrorMsgStat();
			readFileSize = 0;

			string outputPath = localPath + "\\" + fileName;
			Uri uri = new Uri(currentPath + "/" + Uri.EscapeDataString(ftpPath + "/" + fileName));

			// 保存先がローカルのフォルダ配下に収まっているか確認する
			try
			{
				if (IsPathInsideFolder(localPath, outputPath) == false)
				{
					error = "Invalid file name: " + fileName;
					return Result.Result_NG;
				}
			}
			catch (Exception e)
			{
				error = e.Message;
				return Result.Result_NG;
			}

			// ファイルがすでに存在していれば、転送をスキップさせる
			if (File.Exists(outputPath) == true)
			{
				return Result.Result_OK;
			}

			try
			{
				// まずローカルにフォルダを作成。
				Directory.CreateDirectory(localPath);
			}
			catch (Exception e)
			{
				// ローカルのフォルダ作成に失敗したら、異常終了することを意味する。
				error = e.Message;
				return Result.Result_NG;
			}

			// 通信エラーの場合は、一定回数リトライを繰り返す。
			int cnt = 0;
			Stream ftpStream = null;
			FileStream outputFileStream = null;
			FtpWebResponse response = null;
			while (true)
			{
				if (++cnt >= 4)
				{
					// ここに来たら失敗。
					if (File.Exists(outputPath) == true)
					{
						readFileSize = new FileInfo(outputPath).Length;
					}
					DeleteLocalFile(outputPath);
					return Result.Result_NG;
				}

				// ローカルに受信できたファイルサイズを保持する
				long fileSize = 0;

				// リクエスト用オブジェクトにサーバー情報を作り込む
				FtpWebRequest ftpReq = (FtpWebRequest)WebRequest.Create(uri);
				if (isEncryption == true)
				{
					// 証明書の検証等のサーバ認証処理を行う処理を設定
					ftpReq.EnableSsl = true;
					ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(OnRemoteCertificateValidationCallBack);
					ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
				}
				SetFtpWebRequest(ref ftpReq, WebRequestMethods.Ftp.DownloadFile, true);

				try
				{
					// サーバからレスポンスを受信
					response = (FtpWebResponse)ftpReq.GetResponse();

					// 応答のストリームを取得
					ftpStream = response.GetResponseStream();
					ftpStream.ReadTimeout = timeout;
					ftpStream.WriteTimeout = timeout;

					// バイナリモードでローカルファイルを開く
					outputFileStream = new FileStream(outputPath, FileMode.Create, FileAccess.Write);

					byte[] buffer = new byte[1048576];
					while (true)
					{
						// バッファにFTPサーバから受け取ったファイルの内容を格納
						int bytes = ftpStream.Read(buffer, 0, buffer.Length);

						// 読み込み結果がなければ終了
						if (bytes == 0)
						{
							break;
						}

						// ここまでのデータをファイルに書き込む
						outputFileStream.Write(buffer, 0, bytes);
						// ファイルサイズを足し込む
						fileSize += bytes;

						// 途中経過を知らせる
						if (func != null)
						{
							func(fileSize);
						}

						// 外部からの処理中断
						if (abortFlg == true)
						{
							// リソースを掃除して中断させる
							ftpReq.Abort();
							outputFileStream.Close();
							ftpStream.Close();
							// 作成途中のファイルは削除しておく
							DeleteLocalFile(outputPath);

							abortFlg = false;
							return Result.Result_ABORT;
						}
					}

					// ここまで達したら抜ける
					break;
				}
				// 例外処理
				catch (WebException e)
				{
					error = e.Message;
					webStat = e.Status;
					continue;
				}
				catch (IOException e)
				{
					error = e.Message;
					continue;
				}
				catch (Exception e)
				{
					error = e.Message;
					if (ftpStream != null)
					{
						ftpStream.Close();
					}
					continue;
				}
				finally
				{
					if (outputFileStream != null)
					{
						outputFileStream.Close();
						outputFileStream.Dispose();
					}
					CloseFtpWebResponse(ref response);
				}
			}

			if (ftpStream != null)
			{
				ftpStream.Close();
			}
			// 正常終了した場合
			return Result.Result_OK;
		}

		/// <summary>
		/// Ftp接続を切断
		/// </summary>
		/// <param name="path"></param>
		public void DisconnectFtp(string path)
		{
			if (credentials == null)
			{
				return;
			}

			FtpWebRequest ftpReq = (FtpWebRequest)WebRequest.Create(path);

			// FTPサーバ―TLS1.2対応にするための設定
			if (isEncryption == true)
			{
				ftpReq.EnableSsl = true;
				ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(OnRemoteCertificateValidationCallBack);
				ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
			}

			SetFtpWebRequest(ref ftpReq, WebRequestMethods.Ftp.PrintWorkingDirectory, false);

			ftpReq.KeepAlive = false;

			try
			{
				FtpWebResponse response = (FtpWebResponse)ftpReq.GetResponse();
				CloseFtpWebResponse(ref response);
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// ファイル削除
		/// </summary>
		/// <param name="ftpPath">削除したいファイルのロケーション</param>
		/// <param name="currentPath">現在のFTPパス</param>
		/// <param name="func">途中経過を知らせるコールバック</param>
		/// <returns>処理結果</returns>
		public Result DaleteFile(string ftpPath, string currentPath, Action<long> func)
		{
			int tryCnt = 0;
			int deleteCnt = 0;

			// デバッグ用にエラー情報を初期化しとく。
			InitErrorMsgStat();

			string path = Uri.EscapeDataString(ftpPath);
			Uri deleteUri = new Uri(currentPath + "/" + path);

			// 通信エラーの場合は、一定回数リトライを繰り返す。
			while (true)
			{
				if (++tryCnt >= 4)
				{
					return Result.Result_NG;
				}

				FtpWebRequest ftpReq = (FtpWebRequest)WebRequest.Create(deleteUri);

				if (isEncryption == true)
				{
					ftpReq.EnableSsl = true;
					ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(OnRemoteCertificateValidationCallBack);
					ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
				}

				SetFtpWebRequest(ref ftpReq, WebRequestMethods.Ftp.DeleteFile, false);

				FtpWebResponse response = null;
				try
				{
					response = (FtpWebResponse)ftpReq.GetResponse();

					deleteCnt++;
					if (func != null)
					{
						func(deleteCnt);
					}

					CloseFtpWebResponse(ref response);

					if (abortFlg == true)
					{
						abortFlg = false;
						return Result.Result_ABORT;
					}
				}
				catch (WebException e)
				{
					error = e.Message;
					webStat = e.Status;

					if(response != null)
					{
						response.Close();
					}

					// リトライ
					continue;
				}
				catch (IOException e)
				{
					error = e.Message;
					if (response != null)
					{
						response.Close();
					}
					return Result.Result_NG;
				}

				// ここまで達したら抜ける
				break;

			} // リトライ終わり

			return Result.Result_OK;
		}

		/// <summary>
		/// ディレクトリ削除
		/// </summary>
		/// <param name="ftpPath">削除したいディレクトリのロケーション</param>
		/// <param name="currentPath">現在のFTPパス</param>
		/// <param name="func">途中経過を知らせるコールバック</param>
		/// <returns>処理結果</returns>
		public Result DaleteDirectory(string ftpPath, string currentPath, Action<long> func)
		{
			int tryCnt = 0;
			int deleteCnt = 0;

			// デバッグ用にエラー情報を初期化しとく。
			InitErrorMsgStat();

			string path = Uri.EscapeDataString(ftpPath);
			Uri deleteUri = new Uri(currentPath + "/" + path);
			// 通信エラーの場合は、一定回数リトライを繰り返す。
			while (true)
			{
				if (++tryCnt >= 4)
				{
					return Result.Result_NG;
				}

				FtpWebRequest ftpReq = (FtpWebRequest)WebRequest.Create(deleteUri);

				if (isEncryption == true)
				{
					ftpReq.EnableSsl = true;
					ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(OnRemoteCertificateValidationCallBack);
					ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
				}

				ftpReq.Method = WebRequestMethods.Ftp.RemoveDirectory;

				if (credentials != null)
				{
					ftpReq.Credentials = credentials;
				}

				// パッシブか
				ftpReq.UsePassive = isPassive;

				ftpReq.Timeout = timeout;

				ftpReq.Proxy = null;

				FtpWebResponse response = null;
				try
				{
					response = (FtpWebResponse)ftpReq.GetResponse();
					deleteCnt++;

					if (func != null)
					{
						func(deleteCnt);
					}
					response.Close();

					if (abortFlg == true)
					{
						abortFlg = false;
						return Result.Result_ABORT;
					}
				}
				catch (WebException e)
				{
					error = e.Message;
					FtpWebResponse r = (FtpWebResponse)e.Response;
					if (r != null)
					{
						stat = r.StatusCode;
					}
					webStat = e.Status;

					if (response != null)
					{
						response.Close();
					}

					// リトライ
					continue;
				}
				catch (IOException e)
				{
					error = e.Message;
					if (response != null)
					{
						response.Close();
					}
					return Result.Result_NG;
				}

				// ここまで達したら抜ける
				break;

			} // リトライ終わり

			return Result.Result_OK;
		}

		#endregion  public method

		#region private method

		/// <summary>
		/// エラー情報とステータスを初期化しとく
		/// </summary>
		private void InitErrorMsgStat()
		{
			error = "";
			stat = FtpStatusCode.Undefined;
			webStat = WebExceptionStatus.Success;
		}

		/// <summary>
		/// 処理に渡すFtpWebRequestの設定
		/// </summary>
		/// <param name="ftpReq"></param>
		/// <param name="method"></param>
		private void SetFtpWebRequest(ref FtpWebRequest ftpReq, string method, bool useBinary = false)
		{
			// ユーザー名がnullなら設定しない
			if (credentials != null)
			{
				// ユーザー情報
				ftpReq.Credentials = credentials;
			}
			// 操作方法
			ftpReq.Method = method;
			// パッシブモードか
			ftpReq.UsePassive = isPassive;
			// 転送モード
			ftpReq.UseBinary = useBinary;
			// プロキシの設定
			ftpReq.Proxy = null;

			// Ftpタイマーの時間
			ftpReq.Timeout = timeout;
			// サーバー接続の維持
			ftpReq.KeepAlive = false;
			// 読み取り受信タイムアウト
			ftpReq.ReadWriteTimeout = timeout;
			// リースタイムアウト時間（?）
			ftpReq.ServicePoint.ConnectionLeaseTimeout = timeout;
			// 持続性接続が最大アイドル時間を超過した場合
			ftpReq.ServicePoint.MaxIdleTime = timeout;
		}

		/// <summary>
		/// FTPSの証明書認証元の確認に使用
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="cert"></param>
		/// <param name="chain"></param>
		/// <param name="sslPolicyErrors"></param>
		/// <returns></returns>
		private bool OnRemoteCertificateValidationCallBack(object sender, X509Certificate cert, X509Chain chain, SslPolicyErrors sslPolicyErrors)
		{
			// Sslポリシーのエラーが無い場合のみtrueを返す。
			return (sslPolicyErrors == SslPolicyErrors.None);
		}

		/// <summary>
		/// サーバーから送られてくるファイルリストを分解
		/// unix と Winで2種類の形式に分かれているっぽい
		/// </summary>
		/// <param name="dataString">リクエスト情報の文字列</param>
		/// <param name="path">ファイル情報に設定するパス</param>
		/// <returns>ファイルの詳細</returns>
		private FileStruct[] AnalyzeList(string dataString, string path)
		{
			// 結果積むリスト
			var ret = new List<FileStruct>();

			// 解析処理に渡す文字列は改行コードで分割したもの
			string[] dataRecords = dataString.Split('\n');
			// UNIXかWinか判別
			FileListStyle directoryListStyle = GuessFilelistStyle(dataRecords);

			foreach (string s in dataRecords)
			{
				if ((directoryListStyle != FileListStyle.Unknown) && (s != ""))
				{
					FileStruct f = new FileStruct();
					f.Name = "..";
					switch (directoryListStyle)
					{
						case FileListStyle.UnixStyle:
							f = ParseFileStructFromUnixStyle(s);
							break;
						case FileListStyle.WindowsStyle:
							f = ParseFileStructFromWindowsStyle(s);
							break;
					}
					f.FtpPath = path;
					// 直上のフォルダ、現在のフォルダ、解析できなかった行（Name が null）はエクスプローラーに表示しても仕方ないので、ここではじいている
					if (f.Name != null && f.Name != "." && f.Name != "..")
					{
						ret.Add(f);
					}
				}
			}
			return ret.ToArray();
		}

		/// <summary>
		/// FileListStyle (Unix / Windows) を判別する
		/// </summary>
		/// <param name="list">ファイルの文字列情報が格納された配列</param>
		/// <returns>判別結果</returns>
		private FileListStyle GuessFilelistStyle(string[] list)
		{
			foreach (string s in list)
			{
				// ファイルの情報からアクセス権を読み取って判別している
				// Unix系の対象バイナリはこんな感じ
				// -  r w x r - x r - x
				if (Regex.IsMatch(s, "^(-|d)(-|r)(-|w)(-|x)(-|r)(-|w)(-|x)(-|r)(-|w)(-|x)"))
				{
					return FileListStyle.UnixStyle;
				}
				// Windows系は、日付形式が違います。
				else if (Regex.IsMatch(s, "^[0-9][0-9]-[0-9][0-9]-[0-9][0-9]"))
				{
					return FileListStyle.WindowsStyle;
				}
			}
			return FileListStyle.Unknown;
		}

		/// <summary>
		/// 日時用のフォーマットで変換する
		/// </summary>
		/// <param name="date">日時文字列</param>
		/// <param name="format">形式</param>
		/// <param name="fs">変換後の日時を格納するファイル情報</param>
		/// <returns></returns>
		private string ConvertParseExact(string date, string[] format, ref FileStruct fs)
		{
			DateTime dateVal;

			if (DateTime.TryParseExact(date, format, new CultureInfo("en-US"), DateTimeStyles.AdjustToUniversal, out dateVal))
			{
				fs.CreateTime = dateVal.AddHours(dateOffset);
				return fs.CreateTime.ToString(new CultureInfo(cultureCode));
			}
			return date;
		}

		/// <summary>
		/// FileStruct 構造体を UNIX 系の形式から初期化する
		/// </summary>
		/// <param name="list">リスト文字列</param>
		/// <returns>返答されたファイルの情報</returns>
		private FileStruct ParseFileStructFromUnixStyle(string list)
		{
			// 結果を積む構造体
			FileStruct ret = new FileStruct();

			try
			{
				/*
				 * -rwxrwxrwx   1 root     other        531 Jan 29 03:26 README
				 * dr-xr-xr-x   2 root     other        512 Apr  8  1994 etc
				 * dr-xr-xr-x   2 root     512 Apr  8  1994 etc
				 * lrwxrwxrwx   1 root     other          7 Jan 25 00:17 bin -> usr/bin
				 * こんな感じのがList情報に乗っかってくる
				 */

				// 前後の空白は除去する
				list = list.Trim();
				// 先頭文字列はアクセス情報について
				ret.Flags = list.Substring(0, 9);
				ret.IsDirectory = (ret.Flags[0] == 'd');
				// アクセス情報から10文字目は使われないので飛ばす
				list = list.Substring(11).Trim();
				// 文字列から分解処理。「 」で区切られている空白はすべて省くから文字列に空白が入ってたらおかしくなる
				cutSubstringFromStringWithTrim(ref list, ' ', 0);	//リンク数
				ret.Owner = cutSubstringFromStringWithTrim(ref list, ' ', 0);
				ret.Group = cutSubstringFromStringWithTrim(ref list, ' ', 0);

				// ディレクトリでなければファイルサイズを格納
				string fSize = cutSubstringFromStringWithTrim(ref list, ' ', 0);
				if (!ret.IsDirectory)
				{
					ret.FileSize = fSize;
				}

				string date = cutSubstringFromStringWithTrim(ref list, ' ', 8);
				// アクセス日時情報を文字列から日付情報に変換。
				ret.Date = AnalyzeDateTimeFromUnixStyle(date, ref ret);
				// ここまで処理したら、残りはファイル情報だけ残っているので、これを取得
				ret.Name = list;

			}
			catch (Exception e)
			{
				error = e.Message;
			}

			return ret;
		}

		private string cutSubstringFromStringWithTrim(ref string s, char c, int startIndex)
		{
			// 文字列から分解処理。
			int pos1 = s.IndexOf(c, startIndex);
			// 切り取った文字列を格納
			string retString = s.Substring(0, pos1);
			// 切り取った文字列を削除
			s = s.Substring(pos1).Trim();

			return retString;
		}

		/// <summary>
		/// サーバーから送られてくるファイル・ディレクトリ日時情報を日付型に作り直す 
		/// </summary>
		/// <param name="date">サーバーから送られてくる時刻情報</param>
		/// <param name="fs">変換後の日時を格納するファイル情報</param>
		/// <returns></returns>
		private string AnalyzeDateTimeFromUnixStyle(string date, ref FileStruct fs)
		{
			return ConvertParseExact(date, unixDateFormat, ref fs);
		}

		/// <summary>
		/// サーバーから送られてくるファイル情報を元に返却用情報を作成する
		/// </summary>
		/// <param name="list">サーバーから送られてくるファイル・ディレクトリ情報</param>
		/// <returns></returns>
		private FileStruct ParseFileStructFromWindowsStyle(string list)
		{
			// 結果を積む構造体
			FileStruct ret = new FileStruct();

			try
			{
				/*
				 * 03-10-12  08:42PM       <DIR>          pub
				 */
				string listDate, dateTime;

				// 前後の空白は除去
				list = list.Trim();

				// 日付の文字列を切り取る。
				listDate = list.Substring(0, 8);
				// 処理済みの文字を消す
				list = list.Substring(8, list.Length - 8).Trim();

				// 時刻の文字列を切り取る。
				dateTime = list.Substring(0, 7);
				// 処理済みの文字列を消す
				list = list.Substring(7, list.Length - 7).Trim();

				ret.Date = AnalyzeDateTimeFromWindowsStyle(listDate, dateTime, ref ret);

				// サーバーから送られてくるファイル情報は<DIR>と1000等の数値で書かれているため、ディレクトリ判定している。
				// ディレクトリでなければ、ファイルサイズを取得する
				if (list.Substring(0, 5) == "<DIR>")
				{
					ret.IsDirectory = true;
					list = list.Substring(5, list.Length - 5).Trim();
				}
				else
				{
					// 空白位置を取得
					int pos = list.IndexOf(" ");
					// 空白までがファイルサイズだから、そこまでをファイルサイズに格納
					if (pos != -1)
					{
						string fileSize = list.Substring(0, pos);
						ret.FileSize = fileSize.Trim();
						list = list.Substring(pos, list.Length - pos).Trim();
					}
					ret.IsDirectory = false;
				}
				// ここまで処理したら、残りはファイル名だけなので、これを格納
				ret.Name = list;

			}
			catch (Exception e)
			{
				error = e.Message;
			}

			return ret;
		}

		/// <summary>
		/// サーバーから送られてくるファイル・ディレクトリ時刻情報を日付型に作り直す
		/// </summary>
		/// <param name="date">日付文字列</param>
		/// <param name="time">時刻文字列</param>
		/// <param name="fs">変換後の日時を格納するファイル情報</param>
		/// <returns>処理結果</returns>
		private string AnalyzeDateTimeFromWindowsStyle(string date, string time, ref FileStruct fs)
		{
			DateTime dateVal;
			string dateStr = date + " " + time;

			// 時刻が解析できない場合は、そのまま返す。
			if (DateTime.TryParse(time, out dateVal) == false)
			{
				return dateStr;
			}

			// 時刻情報を「HH:mm」（時間と分）に整形。
			string nowTime = dateVal.ToString("HH:mm");
			// 変換する
			return ConvertParseExact(date + " " + nowTime, windowsDateFormat, ref fs);
		}

		/// <summary>
		/// レスポンスを閉じる
		/// </summary>
		/// <param name="ftpRes"></param>
		private void CloseFtpWebResponse(ref FtpWebResponse ftpRes)
		{
			if (ftpRes == null)
			{
				return;
			}

			try
			{
				ftpRes.Close();
			}
			catch (Exception)
			{
				ftpRes.Dispose();
			}

		}

		/// <summary>
		/// パスが指定フォルダの配下にあるかどうか
		/// </summary>
		/// <param name="folder">基準のフォルダ</param>
		/// <param name="filePath">確認するパス</param>
		/// <returns>配下にあればtrue</returns>
		private bool IsPathInsideFolder(string folder, string filePath)
		{
			string baseFull = Path.GetFullPath(folder + "\\");
			string fullPath = Path.GetFullPath(filePath);
			return fullPath.Length > baseFull.Length
				&& fullPath.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// ローカルのファイルを消す処理
		/// </summary>
		/// <param name="path"></param>
		private void DeleteLocalFile(string path)
		{
			File.Delete(path);
		}

		#endregion  private method
	}

	/// <summary>
	/// サーバーから送られてくるファイルリストの型
	/// </summary>
	public enum FileListStyle
	{
		// UNIX系
		UnixStyle = 0,
		// Windows系
		WindowsStyle = 1,
		// 不明
		Unknown = 2
	}

	/// <summary>
	/// ファイルの情報を格納しておくファイル用の構造体
	/// </summary>
	public struct FileStruct
	{
		public string Flags;
		public string Owner;
		public string Group;
		public bool IsDirectory;
		public DateTime CreateTime;
		public string FileSize;
		public string Name;
		public string Date;
		public string FtpPath;
		public string LocalPath;
	};

	/// <summary>
	/// 処理結果
	/// </summary>
	public enum Result
	{
		Result_OK = 0,
		Result_NG = 1,
		Result_ABORT = 2,
	}

}
