/*
 * Declares the three question layouts: text only, text with one image, or several images.
 */
namespace AppDemonstrator.Core.Business
{
    public enum QuestionType { TextOnly, TextSingleImage, MultiImage }
}
