using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using FenvaRia.Licensing.Common.Extensions;
namespace FenvaRia.Licensing.Common.DataTemplates
{ 
    /// <summary>
    /// Dinamiski izvēlas datu šablonu skata modelim, salīdzinot skata modeļa un skata atribūtu nosaukumus.
    /// <nodoc>
    /// Metodes:
    /// SelectTemplate() - atrod atbilstošo skatu un izveido tam datu šablonu.
    /// TryGetViewModelAttribute() - iegūst objekta skata modeļa atribūtu.
    /// GetViewAttributes() - iegūst tipa skata atribūtus.
    /// CreateDataTemplate() - datu šablona izveide.
    /// EnumerateViewCandidates() - uzskaita skatu kandidātus.
    /// GetViewCandidatesFromAssembly() - skatu kandidāti no asamblejas.
    /// </nodoc>
    /// </summary>
    public sealed class DynamicDataTemplateSelector : DataTemplateSelector
    {
        // вариант загрузки разметки в зависимости от выбранной модели
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // Определим, есть ли такой вариант отображения
            if (item != null)
            {
                // TypeDescriptor is used instead of reflection so that attributes added at runtime
                // through type descriptors also count.
                var                         viewModelAttribute = TryGetViewModelAttribute(item);

                if (viewModelAttribute != null)
                {
                    // Если этот вариант отображения есть, создадим его
                    foreach (var type in EnumerateViewCandidates(item.GetType()).Where(candidate => GetViewAttributes(candidate).Any(viewAttribute => viewAttribute.Name == viewModelAttribute.Name)))
                    {
                        // The template is created again on every selection; nothing is cached.
                        return CreateDataTemplate(type, item.GetType());
                    }
                }
            }
            // Иначе используем стандартный механизм разрешения шаблонов данных
            return base.SelectTemplate(item, container);
        }
        private ViewModelAttribute TryGetViewModelAttribute(object item)
        {
            // Получаем атрибуты указанного объекта (с учетом всех расширений)
            var                         collection = TypeDescriptor.GetAttributes(item);

            // Из полученной коллекции извлекаем атрибут ViewModelAttribute
            return collection.OfType<ViewModelAttribute>().SingleOrDefault();
        }

        private IEnumerable<ViewAttribute> GetViewAttributes(Type viewTypeCandidate)
        {
            // Passing false leaves out inherited attributes, so a subclass of a view needs its own
            // ViewAttribute.
            return viewTypeCandidate.GetAttributes<ViewAttribute>(false);
        }
        private static DataTemplate CreateDataTemplate(Type viewType, Type viewModelType)
        {
            return new DataTemplate(viewModelType)
            {
                // Указываем чтоб использовалось именно то view которое нам нужно
                VisualTree = new FrameworkElementFactory(viewType),
            };
        }
        private static IEnumerable<Type> EnumerateViewCandidates(Type startType)
        {
            // Начинаем искать (проверять) View (View модели) с сборки (Assembly) в которой находится сам объект
            var                         targetAssembly = startType.Assembly;
            var                         candidates = GetViewCandidatesFromAssembly(targetAssembly);
            // После этого проверяем все сборки которые были подключены или (создались) в процессе работы программы
            var                         referenceCandidates = from assembly in AppDomain.CurrentDomain.GetAssemblies().Except(new[] { targetAssembly }) 
                                          where assembly.GetReferencedAssemblies().Select(reference => reference.Name).Contains(typeof(ViewAttribute).Assembly.GetName().Name)
                                                      let viewCandidates = GetViewCandidatesFromAssembly(assembly)
                                                      from viewCandidate in viewCandidates
                                                      select viewCandidate;
            
            // Возвращаем коллекцию View (View моделей)
            return candidates.Concat(referenceCandidates);
        }

        private static IEnumerable<Type> GetViewCandidatesFromAssembly(Assembly assembly)
        {
            // GetExportedTypes returns only public types, so internal views are never found.
            return
                from type in assembly.GetExportedTypes()
                where typeof(DependencyObject).IsAssignableFrom(type)
                select type;
        }
    }
}
