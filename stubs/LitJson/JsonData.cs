//Stand-in of LitJson (no registry here serves it): only the type that OrderedDictionaryEnumerator names.
namespace LitJson
{
    public class JsonData
    {
    }
}
