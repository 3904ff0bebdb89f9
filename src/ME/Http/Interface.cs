/*
 * Form submission choices: the HTTP method and the body encoding.
 */
namespace ME.Http;

public enum Method : int
{
    GET = 0,

    POST = 1
}

public enum Enctype : int
{
    application_x_www_form_urlencoded = 0,

    multipart_form_data = 1
}
