/*
 * Stand-in for the Windows Installer library (msi.dll), which Linux lacks: MsiEnumProducts and
 * MsiGetProductInfo (ProductName, VersionString) answer from the product list file that the
 * environment variable MSI_PRODUCT_LIST names. One product a line: product code, name and version,
 * split by spaces (the name may hold spaces). No file: no product is installed.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define ERROR_SUCCESS 0
#define ERROR_MORE_DATA 234
#define ERROR_NO_MORE_ITEMS 259
#define ERROR_UNKNOWN_PRODUCT 1605
#define ERROR_UNKNOWN_PROPERTY 1608
#define PRODUCT_CODE_LENGTH 38
#define LINE_LENGTH 1024

/* Reads the product at index into code, name and version; returns 0 when there is none. */
static int read_product(int index, char *code, char *name, char *version)
{
    const char *path = getenv("MSI_PRODUCT_LIST");
    char line[LINE_LENGTH];
    int found = 0;
    FILE *file;

    if (path == NULL || (file = fopen(path, "r")) == NULL)
        return 0;

    while (!found && fgets(line, sizeof line, file) != NULL)
    {
        char *first, *last;

        line[strcspn(line, "\r\n")] = '\0';
        first = strchr(line, ' ');
        last = strrchr(line, ' ');
        if (first == NULL || first == last || index-- > 0)
            continue;

        *first = '\0';
        *last = '\0';
        strcpy(code, line);
        strcpy(name, first + 1);
        strcpy(version, last + 1);
        found = 1;
    }

    fclose(file);
    return found;
}

int MsiEnumProducts(int index, char *product)
{
    char code[LINE_LENGTH], name[LINE_LENGTH], version[LINE_LENGTH];

    if (!read_product(index, code, name, version))
        return ERROR_NO_MORE_ITEMS;

    strncpy(product, code, PRODUCT_CODE_LENGTH);
    product[PRODUCT_CODE_LENGTH] = '\0';
    return ERROR_SUCCESS;
}

int MsiGetProductInfo(const char *product, const char *property, char *value, unsigned int *size)
{
    char code[LINE_LENGTH], name[LINE_LENGTH], version[LINE_LENGTH];
    const char *answer;
    int index = 0;

    do
    {
        if (!read_product(index++, code, name, version))
            return ERROR_UNKNOWN_PRODUCT;
    } while (strcmp(code, product) != 0);

    if (strcmp(property, "ProductName") == 0)
        answer = name;
    else if (strcmp(property, "VersionString") == 0)
        answer = version;
    else
        return ERROR_UNKNOWN_PROPERTY;

    if (strlen(answer) >= *size)
    {
        *size = strlen(answer);
        return ERROR_MORE_DATA;
    }

    strcpy(value, answer);
    *size = strlen(answer);
    return ERROR_SUCCESS;
}
