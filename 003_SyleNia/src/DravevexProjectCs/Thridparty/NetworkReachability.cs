namespace ZalreVia.Thirdpary
{
	public enum NetworkStatus
	{
		NotReachable = 0,
		ReachableViaCarrierDataNetwork,
		ReachableViaWiFiNetwork,
	}
}
