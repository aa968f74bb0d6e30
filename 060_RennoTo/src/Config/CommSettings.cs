/*
 * Holds the communication options for certificates and the proxy server. Everything is fixed at
 * construction except ProxyServer, which code in the same assembly may replace.
 */
using System;
using System.Net;

namespace RennoTo.Config
{
	public sealed class CommSettings
	{
		/// <summary>
		/// 証明書ファイル名
		/// </summary>
		public string CertificationName { get; } = string.Empty;

		/// <summary>
		/// パスワード
		/// </summary>
		public string CertificationPassword { get; } = string.Empty;

		/// <summary>
		/// プロキシサーバーのアドレス
		/// </summary>
		public Uri ProxyServer { get;internal set; } = WebProxy.GetDefaultProxy().Address;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public CommSettings(
			bool isUseSelfSignedCertificate,
			bool isUseProxyServer,
			bool isUseUnregisteredCertificate,
			string certificationName,
			string certificationPassword,
			string proxyServer)
		{
			IsUseSelfSignedCertificate = isUseSelfSignedCertificate;
			IsUseProxyServer = isUseProxyServer;
			IsUseUnregisteredCertificate = isUseUnregisteredCertificate;

			// Null or whitespace-only names and passwords are not stored, so the string.Empty
			// defaults remain.
			if (!string.IsNullOrWhiteSpace(certificationName))
			{
				CertificationName = certificationName;
			}

			if (!string.IsNullOrWhiteSpace(certificationPassword))
			{
				CertificationPassword = certificationPassword;
			}

			// When proxyServer is null or empty, ProxyServer keeps the address taken from
			// WebProxy.GetDefaultProxy(). Otherwise the text must be an absolute URI, or the Uri
			// constructor throws UriFormatException.
			if (!string.IsNullOrEmpty(proxyServer))
			{
				var uri = new Uri(proxyServer);
				ProxyServer = uri;
			}
		}

		public bool IsUseSelfSignedCertificate { get; }

		/// <summary>
		/// プロキシサーバーの有無
		/// </summary>
		public bool IsUseProxyServer { get; }

		public bool IsUseUnregisteredCertificate { get; }
	}
}
