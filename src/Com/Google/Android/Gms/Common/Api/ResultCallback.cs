/*
 * A callback that receives a result of type R, which must implement Result, through onResult.
 */
namespace Com.Google.Android.Gms.Common.Api
{
    public interface ResultCallback<R>
        where R : Com.Google.Android.Gms.Common.Api.Result
    {

        void onResult(R arg_Result_1);

    }
}
