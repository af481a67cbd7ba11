namespace GalmevanClient.CustomClass_s
{
    /// <summary>
    /// Класс-обертка который отвечает за состояние текущего элемента
    /// </summary>
    public class PointBool
    {
        /// <summary>
        /// Значение , которое указывает , текущий элемент, может ли он редактироваться пользователем
        /// </summary>
        public bool Value { get; set; }

        /// <summary>
        /// Being a class, one shared instance lets every holder see a change to Value.
        /// </summary>
        public PointBool(bool value)
        {
            Value = value;
        }
    }
}
