/*
 * Lets callers register an action to be called when loading finishes.
 */
using System;

namespace ZalreVia
{
	public interface ILoadingCallback
	{
		void RegisterLoadingFinishedCallback (Action callback);

	}
}
