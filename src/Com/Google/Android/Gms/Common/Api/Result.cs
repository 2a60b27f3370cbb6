/*
 * Result exposes a status getter; ResultCallback receives one result, whose type must implement
 * Result.
 */
namespace Com.Google.Android.Gms.Common.Api
{
	public interface Result {
		Status getStatus();
	}

	public interface ResultCallback<R> where R : Result {
		void onResult(R result);
	}
}
