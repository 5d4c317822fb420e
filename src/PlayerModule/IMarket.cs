/*
 * Contract for opening market sections, either by a numeric section id or through one named method
 * per fixed section.
 */
namespace PlayerModule
{
    namespace MyPlayer
    {
        public interface IMarket
        {
            void OpenMoneySection();
            void OpenSection(int id);
            void OpenEquipmentSection();
            void OpenSuppliesSection();
            void OpenDefaultSection();
            void OpenPostSection();
        }
    }
}
