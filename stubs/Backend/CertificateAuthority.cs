// Stand-in for the servers' TLS: a CA kept in the temp folder that issues a certificate per host (see README: stubs/Backend).
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace Backend
{
	static class CertificateAuthority
	{
		static readonly string Folder = Path.Combine(Path.GetTempPath(), "sylenia-backend-ca");
		public static readonly string PemFile = Path.Combine(Folder, "ca.pem");

		static readonly Lazy<X509Certificate2> ca = new Lazy<X509Certificate2>(LoadOrCreate);
		static readonly ECDsa hostKey = ECDsa.Create(ECCurve.NamedCurves.nistP256);
		static readonly ConcurrentDictionary<string, X509Certificate2> hosts = new ConcurrentDictionary<string, X509Certificate2>();

		[DllImport("libc", EntryPoint = "setenv")]
		static extern int SetNativeEnvironment(string name, string value, int overwrite);

		// Created once per machine, so a process-wide trust cache stays valid across runs.
		static X509Certificate2 LoadOrCreate()
		{
			Directory.CreateDirectory(Folder);
			var pfx = Path.Combine(Folder, "ca.pfx");
			if (!File.Exists(pfx))
			{
				using var key = ECDsa.Create(ECCurve.NamedCurves.nistP256);
				var request = new CertificateRequest("CN=SyleNia Backend Stand-in CA", key, HashAlgorithmName.SHA256);
				request.CertificateExtensions.Add(new X509BasicConstraintsExtension(true, false, 0, true));
				request.CertificateExtensions.Add(new X509KeyUsageExtension(X509KeyUsageFlags.KeyCertSign | X509KeyUsageFlags.CrlSign, true));
				request.CertificateExtensions.Add(new X509SubjectKeyIdentifierExtension(request.PublicKey, false));
				using var cert = request.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddYears(30));
				var temp = pfx + "." + Environment.ProcessId;
				File.WriteAllBytes(temp, cert.Export(X509ContentType.Pfx));
				try { File.Move(temp, pfx); }
				catch (IOException) { File.Delete(temp); }
			}
			return X509CertificateLoader.LoadPkcs12FromFile(pfx, null, X509KeyStorageFlags.Exportable);
		}

		public static void Trust()
		{
			var pem = ca.Value.ExportCertificatePem() + "\n";
			if (!File.Exists(PemFile) || File.ReadAllText(PemFile) != pem)
			{
				var temp = PemFile + "." + Environment.ProcessId;
				File.WriteAllText(temp, pem);
				File.Move(temp, PemFile, true);
			}
			Environment.SetEnvironmentVariable("SSL_CERT_FILE", PemFile);
			if (OperatingSystem.IsLinux())
				SetNativeEnvironment("SSL_CERT_FILE", PemFile, 1);
		}

		public static X509Certificate2 For(string host)
		{
			return hosts.GetOrAdd(host, h => {
				var request = new CertificateRequest("CN=" + h, hostKey, HashAlgorithmName.SHA256);
				var names = new SubjectAlternativeNameBuilder();
				names.AddDnsName(h);
				request.CertificateExtensions.Add(names.Build());
				request.CertificateExtensions.Add(new X509BasicConstraintsExtension(false, false, 0, false));
				request.CertificateExtensions.Add(new X509EnhancedKeyUsageExtension(new OidCollection { new Oid("1.3.6.1.5.5.7.3.1") }, false));
				request.CertificateExtensions.Add(X509AuthorityKeyIdentifierExtension.CreateFromCertificate(ca.Value, true, false));
				var serial = RandomNumberGenerator.GetBytes(12);
				serial[0] &= 0x7F;
				using var cert = request.Create(ca.Value, DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddYears(1), serial);
				using var withKey = cert.CopyWithPrivateKey(hostKey);
				return X509CertificateLoader.LoadPkcs12(withKey.Export(X509ContentType.Pfx), null);
			});
		}
	}
}
