using System;
using System.Runtime.CompilerServices;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using PlPlacer.Resources;
using PlPlacer.Diagnostics;
using PlPlacer.Parameters;
using Melvemex.Shared.General.Exceptions;
using Melvemex.MiriNor.Shared.Revit.BL.General;
using Melvemex.MiriNor.Shared.Revit.BL.Platform;

namespace PlPlacer.Revit
{
	/// <summary>
	/// Класс инструментов для добавления разделяемого параметра
	/// </summary>
	public class SharedParameterTools
	{
		/// <summary>
		/// Ссылка на Revit
		/// </summary>
		private Application application;

		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="application">Приложение Revit</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SharedParameterTools(Application application)
		{
			// The constructor rejects a null application, so every later call to
			// OpenSharedParameterFile and Create can rely on it.
			Check.NotNull((object)application, Strings.Get(250238));

			this.application = application;
		}

		/// <summary>
		/// Добавить разделяемый параметр в модель
		/// </summary>
		/// <param name="document">Текущий документ</param>
		/// <param name="parameterGuid">GUID параметра</param>
		/// <param name="cats">Набор категорий</param>
		/// <param name="group">Группа параметров, к которой будет относиться параметр</param>
		/// <param name="bInstanceParameter">true - экземплярный параметр. false - параметр типа</param>
		/// <returns>Параметр уже существовал?</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool AddSharedParameter(Document document, Guid parameterGuid, CategorySet cats, BuiltInParameterGroup group, bool bInstanceParameter)
		{
			Check.NotNull((object)document);
			// Parameter bindings only exist in project documents, so a family document is rejected
			// before any work is done.
			Check.False(document.IsFamilyDocument);

			bool bParamExisted = false;

			// The shared parameter file is opened on every call, so a change to the configured
			// file takes effect on the next call.
			DefinitionFile definitionFile = this.application.OpenSharedParameterFile();

			if( definitionFile == null )
			{
				throw new EDaltavoException(1381369873);
			}

			ExternalDefinition definition = RevitModelTools.DefinitionFileRcExtensions.FindDefinitionByGuid(definitionFile, parameterGuid);

			if( definition == null )
			{
				// When the GUID is not in the catalog, an empty name is passed into the message
				// rather than null.
				throw new EDaltavoException(1381369872, new object[] { ParameterCatalog.FindByGuid(parameterGuid)?.Name ?? string.Empty });
			}

			Binding binding = null;

			if( bInstanceParameter )
			{
				// The new binding is built before the map is checked, because it is needed both
				// for a first insert and for a rebind.
				binding = this.application.Create.NewInstanceBinding(cats);
			}
			else
			{
				binding = this.application.Create.NewTypeBinding(cats);
			}

			BindingMap bindingMap = document.ParameterBindings;

			// A definition that is not bound yet gives null here, which is the case where it is
			// simply inserted.
			Binding existingBinding = bindingMap[definition];
			if( null == existingBinding )
			{
				bindingMap.Insert(definition, binding, group);
			}
			else
			{
				// The return value reports only that a binding was already there, even when it is
				// replaced below.
				bParamExisted = true;
				
				// An existing type binding is left as it is, even if the caller asked for an
				// instance binding or for other categories.
				InstanceBinding instanceBinding = existingBinding as InstanceBinding;

				if( instanceBinding != null )
				{
					bool needsRebind = false;

					// A rebind is needed as soon as one requested category is missing; extra
					// categories already bound do not trigger one.
					foreach( Category category in cats )
					{
						if( ! instanceBinding.Categories.Contains(category) )
						{
							needsRebind = true;
							break;
						}
					}

					if( needsRebind )
					{
						// The requested categories are added to the existing binding, which is then
						// reinserted, so categories already bound and stored values are kept.
						foreach( Category category in cats )
						{
							instanceBinding.Categories.Insert(category);
						}
						bindingMap.ReInsert(definition, instanceBinding, group);
					}
				}
			}

			return bParamExisted;
		}

		/// <summary>
		/// Задание параметру значения "варьируется в группе = истина".
		/// </summary>
		/// <param name="document">Текущий документ</param>
		/// <param name="parameterGuid">GUID разделяемого параметра</param>
		/// <returns>Удалось ли задать значение</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool SetVaryBetweenGroups(Document document, Guid parameterGuid)
		{
			Check.NotNull((object)document);
			Check.False(document.IsFamilyDocument);

			DefinitionFile definitionFile = this.application.OpenSharedParameterFile();

			if( definitionFile == null )
			{
				throw new EDaltavoException(1381369873);
			}

			ExternalDefinition definition = RevitModelTools.DefinitionFileRcExtensions.FindDefinitionByGuid(definitionFile, parameterGuid);

			// Unlike AddSharedParameter, a missing definition here fails the check instead of
			// raising the catalog-name exception.
			Check.NotNull((object)definition);

			string name = definition.Name;

			Check.NotNullOrEmpty(name);

			DefinitionBindingMapIterator iterator = document.ParameterBindings.ForwardIterator();
			// Reset puts the iterator before the first entry so that MoveNext starts from the
			// beginning of the map.
			iterator.Reset();

			while( iterator.MoveNext() )
			{
				InternalDefinition internalDefinition = iterator.Key as InternalDefinition;
				// The project binding is matched by name, not by GUID, so the first internal
				// definition with the same name is the one changed.
				if( null != internalDefinition && internalDefinition.Name == name )
				{
					internalDefinition.SetAllowVaryBetweenGroups(document, true);
					return true;
				}
			}
			// False means the parameter is not bound in the project yet, so it should be added
			// first.
			return false;
		}

		/// <summary>
		/// Добавить разделяемый параметр в модель
		/// </summary>
		/// <param name="document">Текущий документ</param>
		/// <param name="parameterGuid">GUID параметра</param>
		/// <param name="cats">Набор категорий</param>
		/// <param name="group">Группа параметров, к которой будет относиться параметр</param>
		/// <param name="bInstanceParameter">true - экземплярный параметр. false - параметр типа</param>
		/// <param name="newTransaction">Создавать транзакцию. Используйте No, если создаёте параметры
		/// в рамках одной транзакции, чтобы избежать множества Begin/Commit транзакций</param>
		/// <returns>Параметр уже существовал?</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool AddSharedParameter(Document document, Guid parameterGuid, CategorySet cats, BuiltInParameterGroup group, bool bInstanceParameter, NewTransaction newTransaction)
		{
			bool result = false;
			if( NewTransaction.Yes == newTransaction )
			{
				// The private overload runs inside the wrapper's transaction; result is captured
				// by the lambda and read once the wrap has finished.
				DaltavoTransactionWrapper.Wrap(document, Strings.Get(250264), () =>
				{
					result = this.AddSharedParameter(document, parameterGuid, cats, group, bInstanceParameter);
				});
			}
			else
			{
				// With No, the caller must already have an open transaction, because the binding
				// map is changed directly.
				result = this.AddSharedParameter(document, parameterGuid, cats, group, bInstanceParameter);
			}
			return result;
		}

		/// <summary>
		/// Задание параметру значения "варьируется в группе = истина".
		/// </summary>
		/// <param name="document">Текущий документ</param>
		/// <param name="parameterGuid">GUID разделяемого параметра</param>
		/// <param name="newTransaction">Создавать транзакцию. Используйте No, если создаёте параметры
		/// в рамках одной транзакции, чтобы избежать множества Begin/Commit транзакций</param>
		/// <returns>Удалось задать значение?</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool SetVaryBetweenGroups(Document document, Guid parameterGuid, NewTransaction newTransaction)
		{
			bool result = false;
			if( NewTransaction.Yes == newTransaction )
			{
				// Changing whether a parameter varies between groups edits the document, so it
				// runs inside its own transaction when asked to.
				DaltavoTransactionWrapper.Wrap(document, Strings.Get(250366), () =>
				{
					result = this.SetVaryBetweenGroups(document, parameterGuid);
				});
			}
			else
			{
				result = this.SetVaryBetweenGroups(document, parameterGuid);
			}
			return result;
		}
	}
}
