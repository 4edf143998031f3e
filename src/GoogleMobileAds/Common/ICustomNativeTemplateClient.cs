using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    // This is an internal interface used for delegating calls to platform specific code for custom
    // native template ads.
    public interface ICustomNativeTemplateClient
    {
        // Returns the ID of the custom native template ad that was used to build this custom
        // native ad.
        string GetTemplateId();

        // Returns the image that corresponds to given key.
        byte[] GetImageByteArray(string key);

        // Returns a list of all the available asset keys in this custom native ad.
        List<string> GetAvailableAssetNames();

        // Returns the asset that corresponds to given key as a string.
        string GetText(string key);

        // Performs the click action that corresponds to the given asset key.
        void PerformClick(string assetName);

        // Records an impression.
        void RecordImpression();
    }
}
