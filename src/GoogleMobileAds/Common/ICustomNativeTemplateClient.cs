/*
 * Declares access to a loaded custom native template ad: its template ID, its asset names, text
 * and image bytes by key, and click and impression reporting.
 */
using System.Collections.Generic;


namespace GoogleMobileAds.Common
{
    public interface ICustomNativeTemplateClient
    {
        string GetTemplateId();

        byte[] GetImageByteArray(string key);

        List<string> GetAvailableAssetNames();

        string GetText(string key);

        void PerformClick(string assetName);

        void RecordImpression();
    }
}
