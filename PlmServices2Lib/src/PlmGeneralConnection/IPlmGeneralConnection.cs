/*
 * Declares the client-facing contract for a general PLM connection, exposing a current session and
 * a connected flag alongside one method for each of the thirteen operations of
 * PLM_general_connection. Delete, Write, ImportData, Query and the property methods take unpacked
 * arguments and native PLM types, while the export, URL and descriptor methods take and return the
 * generated request and response wrappers.
 */
namespace PlmServices2Lib.PlmGeneralConnection
{
    using PlmServices2Lib.NativeClasses;
    using PlmServices2Lib.PlmConnectionFactory;

    public interface IPlmProperty
    {
        string Name { get; set; }
        string Value { get; set; }
    }

    public interface IPlmGeneralConnection
    {
        IPlmSession CurrentSession { get; }
        bool Connected { get; }
        PLM_processing_information[] Delete(Session_id session_id, Signature signature, string[] uids);
        PLM_processing_information[] Write(Session_id session_id, Signature signature, PLM_core_container data, bool fill_result_list);
        PLM_processing_information[] ImportData(Session_id session_id, Signature signature, PLM_core_container data, PLM_property[] properties);
        void Close();
        PLM_core_container Query(PLM_query query);
        export_dataResponse ExportData(export_dataRequest request);
        get_download_URLResponse GetDownloadUrl(get_download_URLRequest request);
        get_upload_URLResponse GetUploadUrl(get_upload_URLRequest request);
        get_export_data_properties_descriptorsResponse GetExportDataPropertiesDescriptors(get_export_data_properties_descriptorsRequest request);
        get_import_data_properties_descriptorsResponse GetImportDataPropertiesDescriptors(get_import_data_properties_descriptorsRequest request);
        get_property_descriptorsResponse GetPropertyDescriptors(get_property_descriptorsRequest request);
        /// <summary>
        /// Gives back name/value string pairs as IPlmProperty, whereas SetProperties takes native
        /// PLM_property values.
        /// </summary>
        IPlmProperty[] GetProperties(string[] uids);
        void SetProperties(PLM_property[] properties);
    }
}
