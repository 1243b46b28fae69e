/*
 * Reasons sending a composed mail can fail, with NONE meaning no failure. The first group covers
 * problems before sending: connection, permission, authorization, executor creation, recipient
 * resolution and invalid addressees. The members from FAIL_LOADING_DATA onward are failures
 * reported by the send operation itself, such as loading data, server or local resource creation,
 * unreadable attachment files, read-only mode and setting the recall delay.
 */
namespace DesktopApp.Enums
{
	enum eComposeSendFail
	{
		NONE,
		EMAIL_SENDER_CONNECT_FAIL,
		EMAIL_SENDER_DISCONNECTED,
		EMAIL_SENDER_FAIL_BY_PERMISSION,
		CLIENT_NOT_AUTHORIZED,
		CREATING_EXECUTOR_FAIL,
		FAIL_RESOLVE_RECIPIENTS,

		FAIL_BY_INVALID_ADDRESSEE,

		// ошибки, полученные из потока выполнения команды отсылки письма (типа какой  то загрузки таблиц или еще чего)
		FAIL_LOADING_DATA,// не корректный номер телефона, ошибка временная
		FAIL_BY_SERVICE_TEMPORARY_INVALID,// непонятный ответ сервера, непонятная ошибка
		FAIL_BY_SERVICE_RESOURCE_NOT_FOUND,// что-то не найдено
		FAIL_SRC_FILE_INACCESSIBLE,// не смогли прочитать файл для аттача к письму
		FAIL_BY_READ_ONLY_MODE,//регистр клиента в режиме Read-only, действия невозможны
		FAIL_TO_CREATE_SERVER_RESOURCE,// создание ресурса (письма, фоторесурс для аттача, любого ресура предпологающего сохранение на сервере) на сервере получило ошибку
		FAIL_TO_CREATE_LOCAL_RESOURCE,// создание ресурса (письма, фоторесурс для для аттача, любого ресура предпологающего сохранение на сервере) на сервере получило ошибку
		FAIL_BY_SET_DELAY_RECALL,// не получилось установить задержку отзыва на сервере
		AN_ERROR_HAS_OCCURED,// общая ошибка в катче, не правильное исполнение алгоритма беды
	}
}
