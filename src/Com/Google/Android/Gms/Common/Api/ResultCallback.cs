/*
 * Declares a callback that receives one finished result, typed to a Result implementation.
 */
namespace Com.Google.Android.Gms.Common.Api {

  public interface ResultCallback<R>  where R : Com.Google.Android.Gms.Common.Api.Result {
    void onResult(R arg_Result_1);
  }
}
